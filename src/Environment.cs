using UnityEngine;

public class Environment : MonoBehaviour {

    public Transform gameCamPos;
    public Transform gameOverCamPos;

    public Color[] Stimmung;
    public Color[] StimmungAmbient;
    public float Stimmungsschwankung;
    public GameObject Mond;
    public GameObject Sterne;
    public Light DirectLight;


	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Update für diese Umgebung.
    /// </summary>
    public void UpdateEnvironment()
    {
        Lichtstimmung();
    }
	
    //Die atmosphärische Stimmung or something...
    public void Lichtstimmung()
    {
        // Each Stimmungsschwankung of stoppUhr moves one colour step: stoppUhr 25 with
        // Stimmungsschwankung 10 gives step 2, blended 50% towards step 3.
        int lerpFrom=(int)(GameController.Instance.stoppUhr / Stimmungsschwankung);

        // StimmungAmbient needs at least Stimmung's length; past the final pair, the lighting
        // keeps its last values.
        if (lerpFrom + 1 < Stimmung.Length)
        {   
            //Das Licht ändern, ist ja egal obs rendersettings oder das licht ist  =)
            RenderSettings.ambientLight = Color.Lerp(StimmungAmbient[lerpFrom], StimmungAmbient[lerpFrom + 1], GameController.Instance.stoppUhr % Stimmungsschwankung / Stimmungsschwankung);
            DirectLight.color = Color.Lerp(Stimmung[lerpFrom], Stimmung[lerpFrom + 1], GameController.Instance.stoppUhr % Stimmungsschwankung / Stimmungsschwankung);

            //Der Mond schein auf die Sterne
            if (lerpFrom + 1 == Stimmung.Length - 1)
            {
                // Moon and stars show only during the final blend.
                Mond.SetActive(true);
                Sterne.SetActive(true);
            
            }else
            {
                Mond.SetActive(false);
                Sterne.SetActive(false);
            }
        }

    }
}

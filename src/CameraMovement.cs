/*
 * Eases the camera each frame toward a target transform, blending position and rotation by a fixed
 * 3% of the remaining gap. Initialize must run once Stage.Instance exists: it subscribes to the
 * stage's new-environment event, whose handler stores that environment's camera points and heads
 * for its game-over point.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

    #region SINGLETON PATTERN
    public static CameraMovement Instance;
    void Awake(){
        Instance = this;
    }
    #endregion

    public Camera cam;
    public Transform camTrans;

    public Transform gameCamPos;
    public Transform gameOverCamPos;

    private Transform target;
    private bool moving = false;
    private float minDist = 0.02f;
	
	// Update is called once per frame
	void Update () {
        Move();
    }
    public void Initialize(){
        Stage.Instance.NewEnvironment += new Stage.NewEnvironmentHandler(Instance_NewEnvironment);

    }

    public void SetTarget(Transform aTarget){
        moving = true;
        target = aTarget;
    }

    public void Move(){
        if (!moving)
            return;

        camTrans.position = Vector3.Lerp(camTrans.position, target.position, 0.03f);
        camTrans.rotation = Quaternion.Lerp(camTrans.rotation, target.rotation, 0.03f);

        // Only position is checked, so the rotation may still be short of the target's when
        // movement stops.
        if (Vector3.Distance(camTrans.position, target.position) < minDist)
            moving = false;

    }

    void Instance_NewEnvironment(Environment newEnvironment)
    {
        gameCamPos = newEnvironment.gameCamPos;
        gameOverCamPos = newEnvironment.gameOverCamPos;

        SetTarget(gameOverCamPos);
    }

}

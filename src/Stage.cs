/*
 * On Initialize, instantiates stagePrefab, keeps its Environment and raises NewEnvironment with
 * it. Update forwards every frame to that environment once it exists. Its transform is also the
 * origin that obstacle positions are offset from.
 */
using System;
using UnityEngine;

public class Stage : MonoBehaviour {
	public static Stage Instance;

	public GameObject stagePrefab;

	private Environment environment;

	private void Awake()
	{
		Instance = this;
	}

	private void Update()
	{
		// A Unity object tests false before Initialize and after destruction, so nothing runs
		// then.
		if(environment) environment.UpdateEnvironment();
	}

	public void Initialize()
	{
		SpawnEnvironment();
	}

	private void SpawnEnvironment()
	{
		var newStageObj = Instantiate(stagePrefab) as GameObject;
		environment = newStageObj.GetComponent<Environment>();
		
		TriggerNewEnvironment();
	}

	public delegate void NewEnvironmentHandler(Environment newEnvironment);
	public event NewEnvironmentHandler NewEnvironment;
	private void TriggerNewEnvironment()
	{
		var handler = NewEnvironment;
		if (handler != null) handler(environment);
	}
}

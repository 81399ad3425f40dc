/*
 * Moves a scenery piece vertically. activateScenario records its y, drops it by reposition, and
 * Update raises it back by increment_decrement per frame. When it hits a trigger tagged as a
 * marker, it sinks by reposition and then rises again.
 */
using UnityEngine;

public class Scenario : MonoBehaviour {

	private float pos_x, pos_y, pos_z;
	public float reposition=500, increment_decrement=15;
	public bool activeScenario=false;
	public bool isMarker=false;
	
	// Use this for initialization
	void Start () {


	}

	public void activateScenario()
	{

			pos_y = transform.position.y;
			
			transform.position = new Vector3 (transform.position.x, pos_y-reposition,transform.position.z);

			activeScenario =true;
		
	}

	// Update is called once per frame
	void Update () {

		if (activeScenario) {

			if(!isMarker)
			{
				// The climb can overshoot the recorded y: from 500 below, 34 steps of 15 finish 10
				// units above it.
				if(transform.position.y<pos_y)
				{
					
					transform.position = new Vector3(transform.position.x, transform.position.y+increment_decrement, transform.position.z);
				

				}
			}
			else
			{
				if(transform.position.y > pos_y-reposition)
				{
				transform.position = new Vector3(transform.position.x, transform.position.y-increment_decrement, transform.position.z);
				
				}
				else
				{
					isMarker = false;
				}
			}
				
		}
	
	}

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == GameConstants.MARKER_SCENARIO_TAG) {
			isMarker =true;
			Debug.Log("MARKSCENARIO");
		}

	}
}

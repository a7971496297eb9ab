using UnityEngine;

public class MoveManager : FieldObject {
	float _timeNextAngle;
	
	// Use this for initialization
	void Start () {
		SetSpeed(1f);
	}
	
	// Update is called once per frame
	void Update () {
		RefreshModelAngle();
		RefreshMove ();
		
		if( _timeNextAngle < Time.time ) {
			SetRandomAngle();
		}
	}
	
	void SetRandomAngle() {
		_timeNextAngle = Time.time+1f;
		SetMoveAngle( Random.Range(-179f, 180f) );
	}
}

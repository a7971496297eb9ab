/*
 * Makes a character wander around its spawn point. Each frame it gives the base movement refresh a
 * small box around the last position set, and every 1 to 1.5 seconds it picks a new random
 * heading. Show swaps in a model from CharacterDatas under modelBody and sets that model's offset
 * and facing.
 */
using UnityEngine;

public class Character : FieldObject {
	private Vector3 _center = Vector3.zero;
	private Vector3 _limitMin = Vector3.zero;
	private Vector3 _limitMax = Vector3.zero;
	private float _timeNextAngle;
	private GameObject _loadedChar;
	private Vector3 _baseModelAngle = new Vector3(0f,90f,0f);

	void Start() {
		Init();
		SetSpeed(0.2f);
	}

	/// <summary>
	/// The wander box is 0.1 each way from the given point: SetPos(2, 3) gives x 1.9 to 2.1 and z
	/// 2.9 to 3.1.
	/// </summary>
	public new void SetPos(float x_p, float z_p) {
		_center.x = x_p;
		_center.z = z_p;
		_limitMin.x = x_p - 0.1f;
		_limitMin.z = z_p - 0.1f;
		_limitMax.x = x_p + 0.1f;
		_limitMax.z = z_p + 0.1f;
		
		base.SetPos(x_p,z_p);
	}
	
	void Update() {
		RefreshModelAngle();
		RefreshMove(_limitMin,_limitMax);
		
		// _timeNextAngle starts at zero, so the first Update already picks a heading.
		if(_timeNextAngle < Time.time){
			SetRandomAngle();		
		}
	}

	void SetRandomAngle() {
		_timeNextAngle = Time.time + Random.Range(1f,1.5f);		
		SetMoveAngle(Random.Range(-179f,180f));	
	}

	public void Show(int characterIndex_p) {
		// The previous model is destroyed first, so a repeated Show keeps just one model loaded.
		if(_loadedChar != null) {
			Destroy(_loadedChar.gameObject);
			_loadedChar = null;
		}

		gameObject.SetActive(true);
		_loadedChar = CharacterDatas.GetCharObject(this.modelBody,characterIndex_p);
		_loadedChar.transform.localPosition = CharacterDatas.GetCharCenterPos(characterIndex_p);
		_loadedChar.transform.localEulerAngles = _baseModelAngle;
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}

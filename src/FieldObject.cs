/*
 * Moves a field object on the x-z plane at a speed along a heading angle, keeping its own copy of
 * the position in _posVec. Setting the angle or speed recomputes the per-second x and z velocity
 * components. RefreshMove, meant to be called once per frame, optionally clamps the stored
 * position and then advances it by velocity times frame time. RefreshModelAngle turns the visible
 * model toward the heading at a capped rate instead of snapping, and Init must run first so
 * _posVec matches the transform.
 */
using UnityEngine;

public class FieldObject : MonoBehaviour {
	private bool _isAniLock;
	private float _moveAngle;
	private float _speed;
	private float _dx;
	private float _dy;
	private float _dz;
	private float _tmpNowAngle;
	private float _tmpParsedNowAngle;
	private float _moveAngleForModel;
	public  GameObject modelBody;
	public  MeshRenderer meshRenderer;
	private Material _baseMaterial;

	/// <summary>
	/// _posVec is the position every move starts from; SetPos writes it to the transform, so
	/// changes made to the transform after Init are overwritten on the next move.
	/// </summary>
	private Vector3 _posVec = new Vector3(0,0,0);
	private Vector3 _modelAngleVec = new Vector3 (0,0,0);

	public void Init () {
		if(_baseMaterial == null && this.meshRenderer != null) {
			_baseMaterial = this.meshRenderer.materials[0];
		}
		
		_isAniLock = false;
		_posVec = gameObject.transform.localPosition;
		_moveAngle = 0;
		_dx = 0f;
		_dy = 0f;
		_dz = 0f;
		_speed = 0;
	}

	public Material GetBaseMaterial() {
		return _baseMaterial;
	}
	
	public void SetBaseMaterial() {
		_baseMaterial = this.meshRenderer.materials[0];
	}

	public void SetPos (float x_p, float z_p){
		_posVec.x = x_p;
		_posVec.z = z_p;
		gameObject.transform.localPosition = _posVec;
	}

	public void SetPosX (float x_p){
		_posVec.x = x_p;
		gameObject.transform.localPosition = _posVec;
	}
	public void SetPosZ (float z_p){
		_posVec.z = z_p;
		gameObject.transform.localPosition = _posVec;
	}

	public void SetAniLock () {
		_isAniLock = true;
	}
	public void SetAniUnLock () {
		_isAniLock = false;
	}
	
	public float GetSpeed() {
		return _speed;
	}

	public void SetSpeed(float speed_p) {
		_speed = speed_p;
		RefreshSpeed();
	}

	public void SetSpeedUp () {
		// Scaled by Time.deltaTime, so one call per frame changes speed by 20 units per second.
		_speed += 20 * Time.deltaTime;
		RefreshSpeed();
	}
	public void SetSpeedUpHigh () {
		// Above a magnitude of 40 the speed grows by 200 per second, otherwise by 50.
		if(Mathf.Abs(_speed) > 40)
			_speed += 200 * Time.deltaTime;
		else
			_speed += 50 * Time.deltaTime;

		RefreshSpeed();
	}
	public void SetSpeedDown () {
		_speed -= 20 * Time.deltaTime;
		RefreshSpeed();
	}

	void RefreshSpeed () {
		// Angle 0 moves along +x and 90 along +z; speed 10 at 90 gives _dx ≈ 0 and _dz = 10.
		_dx = Mathf.Cos(Mathf.Deg2Rad * _moveAngle) * _speed;
		_dz = Mathf.Sin(Mathf.Deg2Rad * _moveAngle) * _speed;
	}

	public float GetMoveAngle() {
		return _moveAngle;
	}

	public void SetMoveAngle(float a_p) {
		_moveAngle = a_p;
		// Normalizes into (-180, 180]; for example 270 becomes -90 and -180 becomes 180.
		while(_moveAngle > 180) {
			_moveAngle -= 360;
		}
		while(_moveAngle <= -180) {
			_moveAngle += 360;
		}
		RefreshModelAngle();
		RefreshSpeed();
	}
	public void SetMoveAngle(GameObject go_p) {
		// Atan2 of the z and x differences gives the heading toward the target, measured from the
		// stored position rather than the transform.
		_moveAngle = Mathf.Atan2(go_p.transform.localPosition.z - _posVec.z, go_p.transform.localPosition.x - _posVec.x)*Mathf.Rad2Deg;
		while(_moveAngle > 180) {
			_moveAngle -= 360;
		}
		while(_moveAngle <= -180) {
			_moveAngle += 360;
		}
		RefreshModelAngle();
		RefreshSpeed();
	}
	public void SetMoveAngle (Vector3 pos_p){
		_moveAngle = Mathf.Atan2(pos_p.z - _posVec.z, pos_p.x - _posVec.x)*Mathf.Rad2Deg;
		while(_moveAngle > 180) {
			_moveAngle -= 360;
		}
		while(_moveAngle <= -180) {
			_moveAngle += 360;
		}
		RefreshModelAngle();
		RefreshSpeed();
	}
	
	public void RefreshModelAngle () {
		if(modelBody != null) {
			// Negated because a positive Unity y rotation turns the opposite way to the heading,
			// which runs from +x toward +z.
			_moveAngleForModel = -_moveAngle;
			_tmpNowAngle = modelBody.transform.localEulerAngles.y;
			
			
			_tmpParsedNowAngle = _tmpNowAngle - _moveAngleForModel;
			while(_tmpParsedNowAngle > 180) {
				_tmpParsedNowAngle -= 360;
			}
			while(_tmpParsedNowAngle <= -180) {
				_tmpParsedNowAngle += 360;
			}
			
			
			// Beyond a 20° gap the model turns 720° per second toward the heading, and within it
			// the angle snaps exactly; a 90° gap closes to 20° in about 0.1 s. The step changes
			// _modelAngleVec.y rather than reading back the transform.
			if(_tmpParsedNowAngle > 20){
				_modelAngleVec.y -= 720 * Time.deltaTime;
			}
			else if(_tmpParsedNowAngle < -20) {
				_modelAngleVec.y += 720 * Time.deltaTime;
			}
			else {
				_modelAngleVec.y = _moveAngleForModel;
			}
			
			modelBody.transform.localEulerAngles = _modelAngleVec;
		}
	}

	public void RefreshMove (){
		RefreshMove(Vector3.zero,Vector3.zero);
	}
	public void RefreshMove (Vector3 limitPosMin_p, Vector3 limitPosMax_p){
		// A zero minimum vector turns clamping off, which is how the no-argument overload moves
		// without limits. Clamping runs before the step, so the position can pass a limit by one
		// frame's movement.
		if(limitPosMin_p != Vector3.zero) {
			if (_posVec.x < limitPosMin_p.x) { // x 축 고정
				_posVec.x = limitPosMin_p.x;
			}
			if (_posVec.x > limitPosMax_p.x) { // x 축 고정
				_posVec.x = limitPosMax_p.x;
			}

			if (_posVec.y < limitPosMin_p.y) { // y 축 고정
				_posVec.y = limitPosMin_p.y;
			}
			if (_posVec.y > limitPosMax_p.y) { // y 축 고정
				_posVec.y = limitPosMax_p.y;
			}

			if (_posVec.z < limitPosMin_p.z) { // z 축 고정
				_posVec.z = limitPosMin_p.z;
			}
			if (_posVec.z > limitPosMax_p.z) { // z 축 고정
				_posVec.z = limitPosMax_p.z;
			}
		}

		SetPos(
			_posVec.x + _dx * Time.deltaTime,
			_posVec.z + _dz * Time.deltaTime
			);
	}
	public Vector3 GetPos() {
		return _posVec;
	}
}

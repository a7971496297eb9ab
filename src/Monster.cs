/*
 * Gives a monster a squash-and-recover hit effect and lets its model be swapped by index, moving
 * the physics body to that monster's height.
 */
using UnityEngine;

public class Monster : MonoBehaviour {
	public GameObject modelBody;
	public GameObject physicsBody;
	private const float DAMAGESCALE = 0.7f;
	private bool _isDamaging;
	private float _timeStartDamage;
	private GameObject _monster;
	private Vector3 _scaleVec = new Vector3(1f,1f,1f);
	private Vector3 _rotMonsterVec = new Vector3(0f,180f,0f);
	private Vector3 _physicsBodyPosVec = new Vector3(0,0,0);

	public void Damage() {
		_scaleVec.y = DAMAGESCALE;
		_isDamaging = true;
		_timeStartDamage = Time.time;
		gameObject.transform.localScale = _scaleVec;
	}
	
	void Update () {
		if(_isDamaging) {
			// The scale comes back at seven times per second: 0.1 s after Damage the lerp factor
			// is 0.7, so y is 0.7 + 0.3 × 0.7 = 0.91.
			_scaleVec.y = Mathf.Lerp(DAMAGESCALE,1f,(Time.time-_timeStartDamage)*7f);
			// Above 0.98 the scale snaps to exactly 1 and the effect stops.
			if(_scaleVec.y >= 0.98f) {
				_scaleVec.y = 1f;
				_isDamaging = false;
			}
			gameObject.transform.localScale = _scaleVec;
		}
	}

	public void SetMonster(int index_p) {
		if(_monster != null) {
			Destroy(_monster.gameObject);
		}
		_monster = CharacterDatas.GetMonsterObject(this.modelBody, index_p);
		_monster.gameObject.transform.localEulerAngles = _rotMonsterVec;
		_physicsBodyPosVec.y = CharacterDatas.GetEnemyPhysicsHeight(index_p);
		this.physicsBody.gameObject.transform.localPosition = _physicsBodyPosVec;
	}
}

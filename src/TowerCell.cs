/*
 * Shows one character in a tower slot. Refresh loads the model and name when the index changes, or
 * restores the original material otherwise, then flags locked characters for gray display. Update
 * applies the gray material and the locked animation on its next run. Select and UnSelect start a
 * 0.3 s eased scale between 1.0 and 1.2 that Update plays out.
 */
using UnityEngine;

public class TowerCell : MonoBehaviour {
	public GameObject pnlCharacterAniBody;
	public GameObject pnlCharacterRoot;
	public Material matGray;
	public Animator charAnimator;
	public TextMesh textMeshCharName;
	public GameObject pnlNewMark;
	/// <summary>
	/// -1 forces the first Refresh to load a model.
	/// </summary>
	private int _charIndex = -1;
	private MeshRenderer _meshRenderer;
	private Material _originalMaterial;

	private GameObject _character;
	private string _charName;
	private bool _isChangeColorToGray;

	private float _targetScale;
	private float _originalScale;
	private float _timeScale;
	private float _timeScaleStart;
	private Vector3 _scale = new Vector3();
	private float _tmpScale;

	public void Refresh(int charIndex_p) {
		if(_charIndex != charIndex_p) {
			_charIndex = charIndex_p;
			
			if(_character != null) {
				Destroy(_character.gameObject);
				_character = null;
			}
			
			_character = CharacterDatas.GetCharObject(pnlCharacterAniBody,_charIndex);
			if(_character != null) {
				_charName = CharacterDatas.GetCharName(_charIndex);
				_meshRenderer = _character.GetComponentInChildren<MeshRenderer>();
				
				_originalMaterial = _meshRenderer.materials[0];
				_character.transform.localPosition = CharacterDatas.GetCharCenterPos(_charIndex);
				charAnimator.Play("idle");
				
				textMeshCharName.text = _charName;				
			}
		}
		else {
			if(_character != null) {
				// Reapplies the original material so a cell grayed earlier looks normal if the
				// character is now unlocked; the lock check below runs again after this.
				_meshRenderer.material = _originalMaterial;
				charAnimator.Play("idle");
			}
		}

		if(!PlayerInfo.instance.IsUnlockedChar(_charIndex)) {
			_isChangeColorToGray = true;
		}

		RefreshNewMark();
	}

	public void RefreshNewMark() {
		if(PlayerInfo.instance.IsNewCharMark(_charIndex) == true) {
			pnlNewMark.SetActive(true);
		}
		else {
			pnlNewMark.SetActive(false);
		}
	}

	void Update() {
		if(_isChangeColorToGray) {
			_isChangeColorToGray = false;
			if(_character != null) {
				_meshRenderer.material = matGray;
				charAnimator.Play("locked");
			}
		}

		// A _targetScale of 0 means no scale animation is running, and it is set back to 0 once
		// the final scale is applied.
		if(_targetScale > 0) {
			if(_timeScale > Time.time) {
				// Eases from the start scale toward the target over the 0.3 s window, using the
				// time elapsed since Select or UnSelect.
				_tmpScale = MathDatas.easeInOut(Time.time - _timeScaleStart, _originalScale, _targetScale - _originalScale, 1f, 0.3f);
				transform.localScale = Vector3.one * _tmpScale;
			}
			else {
				// Once the window ends, the exact target is set so the eased value cannot leave
				// the scale short.
				transform.localScale = Vector3.one * _targetScale;
				_targetScale = 0;
			}
		}
	}

	public void Select() {
		_timeScaleStart = Time.time;
		_timeScale = Time.time + 0.3f;
		_originalScale = 1.0f;
		_targetScale = 1.2f;
	}

	public void UnSelect() {
		_timeScaleStart = Time.time;
		_timeScale = Time.time + 0.3f;
		_originalScale = 1.2f;
		_targetScale = 1.0f;
	}
}

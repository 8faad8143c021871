/*
 * Runs on each ball under the scroller, easing its scale every frame toward a size that grows as
 * the ball nears the point at minus the scroller's radius on z, and keeping it facing a fixed
 * point. Coming within 1.5 units reports the ball once to CharacterActivation and plays its sound;
 * after OnPlayAvatar, the reported ball turns to a fixed rotation instead.
 */
using UnityEngine;

public class CharacterAvatar : MonoBehaviour 
{
	private Vector3 _targetPoint;
	private bool _selectedAvatarSend = false;
	private CharactersScroller _scroller;
	private bool _releaseLookAtForAnimation;

	private Vector3 _lookAtVector = new Vector3(30f, 0, -100f);
	private float _scaleToLargeDistance = 1.5f;

	private void OnEnable()
	{
		_scroller = GetComponentInParent<CharactersScroller>();
		_targetPoint = new Vector3(0, 0, - _scroller.RotatorRadius);

		CharacterActivation.OnPlayAvatar += AnimateSelected;
	}

	private void OnDisable()
	{
		CharacterActivation.OnPlayAvatar -= AnimateSelected;
	}

	private void Update()
	{
		transform.localScale = Vector3.Lerp(transform.localScale, ScaleAvatar, Time.deltaTime*20f);

		if (_releaseLookAtForAnimation)
		{
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,180,0), Time.deltaTime * 4f);
		}
		else
		{
			transform.LookAt(_lookAtVector);
		}
	}

	private void AnimateSelected()
	{
		if (_selectedAvatarSend)
		{
			_releaseLookAtForAnimation = true;
		}
	}

	/// <summary>
	/// With d as the distance to that point, the scale is 1 - d/10 with a floor of 0.2, boosted
	/// within 1.5 units; for example, d = 0.5 gives 0.95 × 1.7 ≈ 1.62.
	/// </summary>
	private Vector3 ScaleAvatar
	{
		get
		{	
			Vector3 modifier = (Vector3.one * (1f - Vector3.Distance(transform.position, _targetPoint) /10f));

			if(modifier.x < .2f)
				return Vector3.one * .2f;
			else
			{
				if(Vector3.Distance(transform.position, _targetPoint) <= _scaleToLargeDistance)
				{
					SetCurrentAvatarAsSelected = transform;
					float modificateSize = (_scaleToLargeDistance - Vector3.Distance(transform.position, _targetPoint)); 
					return modifier * (1f + modificateSize * .7f);
				}
				else
				{
					_selectedAvatarSend = false;
					return modifier;
				}	
			}
		}
	}

	private Transform SetCurrentAvatarAsSelected
	{
		set
		{
			if(!_selectedAvatarSend)
			{
				GetComponentInParent<CharacterActivation>().CheckSelectedAvatar(value);
				_selectedAvatarSend = true;

				GetComponent<AudioSource>().Play();
			}
		}
	}
}

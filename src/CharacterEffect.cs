/*
 * Changes the gameplay scene's weather, lighting and track textures to match the current avatar.
 * When MagnetoScript raises OnPreStart, SetEffect saves the camera background and ambient colors,
 * asks AvatarData for the avatar's Effect and runs the matching method. ResetEffects, hooked to
 * the result, prize and gift events, restores those saved colors and the default textures. Because
 * the two paths share the saved colors, a reset restores correct values only after SetEffect has
 * run at least once.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using System.Collections.Generic;

public class CharacterEffect : MonoBehaviour 
{
	/// <summary>
	/// None, and any value not listed in SetEffect's switch, falls to the default branch, which
	/// calls None.
	/// </summary>
	public enum Effect
	{
		None,
		SadNovember,
		MeryChristmas,
		ScaryNight,
		OldMovie,
		Football,
		SwimmingPool,
		GrayScale,
		Bowling
	}

	[SerializeField]
	private Effect _postProcessEffect;
	/// <summary>
	/// Its GetAvatarEffect maps the saved current avatar name to one of the values above.
	/// </summary>
	[SerializeField]
	private AvatarData _avatar;
	[SerializeField]
	private Camera _mainCamera;

	[SerializeField]
	private ParticleSystem _rain;
	[SerializeField]
	private ParticleSystem _snow;

	/// <summary>
	/// Only the Light component on this object is toggled; ScaryNight turns it off and the other
	/// effects turn it back on.
	/// </summary>
	[SerializeField]
	private GameObject _lightsOnScene;

	/// <summary>
	/// Enabled only by ScaryNight; every other effect and the reset disable it.
	/// </summary>
	[SerializeField]
	private Light _magnetoLight;

	/// <summary>
	/// Screen noise image effect from the Unity Standard Assets, enabled only by OldMovie.
	/// </summary>
	[SerializeField]
	private NoiseAndScratches _screenNoise;

	/// <summary>
	/// Inspector pair of a name and a material; the themed effects find a material by its name
	/// (Road, Corner or Bridge) and set its main texture.
	/// </summary>
	[System.Serializable]
	public class MaterialsEffect
	{
		public string _materialName;
		public Material _material;

		public string MaterialName
		{
			get
			{
				return _materialName;
			}
			set
			{
				_materialName = value;
			}
		}

		public Material Material
		{
			get
			{
				return _material;
			}
			set
			{
				_material = value;
			}
		}
	}

	/// <summary>
	/// On reset the first three entries are paired by position with the first three textures, so
	/// both lists need at least three entries, ordered so that those pairs match.
	/// </summary>
	[SerializeField]
	private List<MaterialsEffect> _materials = new List<MaterialsEffect>();

	/// <summary>
	/// Inspector pair of a name and a texture, looked up by exact name in the themed effects and by
	/// index on reset.
	/// </summary>
	[System.Serializable]
	public class TexturesEffect
	{
		public string _textureName;
		public Texture2D _texture;

		public string TextureName
		{
			get
			{
				return _textureName;
			}
			set
			{
				_textureName = value;
			}
		}

		public Texture2D Texture
		{
			get
			{
				return _texture;
			}
			set
			{
				_texture = value;
			}
		}
	}

	[SerializeField]
	private List<TexturesEffect> _textures = new List<TexturesEffect>();

	/// <summary>
	/// Captured on every SetEffect call before any change, and written back by ResetEffects and by
	/// the effects that keep the default look.
	/// </summary>
	private Color _mainCameraOryginBackground;
	private Color _skyColorOrygin;
	private Color _equatorColorOrygin;

	private void OnEnable()
	{
		ResultScript.OnResultShow += ResetEffects;
		PrizePanelAvatar.OnInitPrizeHandler += ResetEffects;
		CoinsPanelScript.OnInitGiftAnimation += ResetEffects;
		MagnetoScript.OnPreStart += SetEffect;
	}

	private void OnDisable()
	{
		ResultScript.OnResultShow -= ResetEffects;
		PrizePanelAvatar.OnInitPrizeHandler -= ResetEffects;
		CoinsPanelScript.OnInitGiftAnimation -= ResetEffects;
		MagnetoScript.OnPreStart -= SetEffect;
	}

	/// <summary>
	/// Because the colors are captured first on each call, they hold whatever is on screen at that
	/// moment, including changes left by an earlier effect if no reset ran in between.
	/// </summary>
	private void SetEffect(MagnetoScript magneto)
	{
		_mainCameraOryginBackground = _mainCamera.backgroundColor;
		_skyColorOrygin = RenderSettings.ambientSkyColor;
		_equatorColorOrygin = RenderSettings.ambientEquatorColor;

		switch (_avatar.GetAvatarEffect(GameStateSingleton.Instance.GetCurrentAvatar()))
		{
		case Effect.SadNovember:
			SadNovember();
			break;
		case Effect.MeryChristmas:
			MerryChristmas();
			break;
		case Effect.ScaryNight:
			ScaryNight();
			break;
		case Effect.OldMovie:
			OldMovie();
			break;
		case Effect.Football:
			Football();
			break;
		case Effect.SwimmingPool:
			SwimmingPool();
			break;
		case Effect.GrayScale:
			GrayScale();
			break;
		case Effect.Bowling:
			Bowling();
			break;
		default:
			None();
			break;
		}
	}

	/// <summary>
	/// Returns every setting the effects touch to its default: rain and snow stopped, scene light
	/// on, saved colors back, fog on, magneto light and noise off, and the first three materials on
	/// the first three textures.
	/// </summary>
	private void ResetEffects()
	{
		_rain.Stop();
		_snow.Stop();

		_lightsOnScene.GetComponent<Light>().enabled = true;

		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;

		RenderSettings.fog = true;

		_magnetoLight.enabled = false;

		_screenNoise.enabled = false;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	/// <summary>
	/// Performs the same steps as ResetEffects, applied when the avatar has no themed effect.
	/// </summary>
	private void None()
	{
		_rain.Stop();
		_snow.Stop();
		
		_lightsOnScene.GetComponent<Light>().enabled = true;
		
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		
		RenderSettings.fog = true;
		
		_magnetoLight.enabled = false;
		
		_screenNoise.enabled = false;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	/// <summary>
	/// Only the camera background changes; rain, lights, fog, noise and textures keep whatever
	/// state they had before.
	/// </summary>
	private void GrayScale()
	{
		_mainCamera.backgroundColor = Color.gray;
	}

	/// <summary>
	/// Turns rain on and leaves everything else at the default look.
	/// </summary>
	private void SadNovember()
	{
		//rain one
		_rain.Play();
		//snow off
		_snow.Stop();
		//lights on
		_lightsOnScene.GetComponent<Light>().enabled = true;
		//default background
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		//default ambient
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		//fogOn
		RenderSettings.fog = true;
		//magnetoLight off
		_magnetoLight.enabled = false;
		//noise off
		_screenNoise.enabled = false;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	private void MerryChristmas()
	{
		//snow on
		_snow.Play();
		//rain off
		_rain.Stop();
		//lights on
		_lightsOnScene.GetComponent<Light>().enabled = true;
		//default background
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		//default ambient
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		//fogOn
		RenderSettings.fog = true;
		//magnetoLight off
		_magnetoLight.enabled = false;
		//noise off
		_screenNoise.enabled = false;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	/// <summary>
	/// Creates a dark night with the scene light and fog off and a dark background and ambient,
	/// leaving the magneto light as the only light switched on here.
	/// </summary>
	private void ScaryNight()
	{
		//snow off
		_snow.Stop();
		//rain off
		_rain.Stop();
		//lights off
		_lightsOnScene.GetComponent<Light>().enabled = false;
		//dark background
		_mainCamera.backgroundColor = new Color(.1f,.1f,.1f);
		//dark ambient
		RenderSettings.ambientEquatorColor = Color.black;
		RenderSettings.ambientSkyColor = new Color(.2f,.2f,.2f);
		//fogOff
		RenderSettings.fog = false;
		//magnetoLight on
		_magnetoLight.enabled = true;
		//noise off
		_screenNoise.enabled = false;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	/// <summary>
	/// Applies the default look plus the screen noise effect.
	/// </summary>
	private void OldMovie()
	{
		//rain off
		_rain.Stop();
		//snow off
		_snow.Stop();
		//lights on
		_lightsOnScene.GetComponent<Light>().enabled = true;
		//default background
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		//default ambient
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		//fogOn
		RenderSettings.fog = true;
		//magnetoLight off
		_magnetoLight.enabled = false;
		//noise on
		_screenNoise.enabled = true;

		_materials[0]._material.mainTexture = _textures[0]._texture;
		_materials[1]._material.mainTexture = _textures[1]._texture;
		_materials[2]._material.mainTexture = _textures[2]._texture;
	}

	/// <summary>
	/// Retextures each material named Road, Corner or Bridge with the matching Soccer texture. If
	/// several textures share that name the last one wins, and if none matches the material keeps
	/// its texture; everything else is set to the default look.
	/// </summary>
	private void Football()
	{
		// For each material, the whole texture list is scanned once per name, so the cost is
		// materials × textures × 3 comparisons.
		for(int i = 0; i < _materials.Count; i++)
		{
			if(_materials[i]._materialName == "Road")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SoccerRoad")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}

			if(_materials[i]._materialName == "Corner")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SoccerCorner")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}

			if(_materials[i]._materialName == "Bridge")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SoccerBridge")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
		}

		_rain.Stop();
		_snow.Stop();
		
		_lightsOnScene.GetComponent<Light>().enabled = true;
		
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		
		RenderSettings.fog = true;
		
		_magnetoLight.enabled = false;
		
		_screenNoise.enabled = false;
	}

	/// <summary>
	/// Uses the same lookup as Football, with the Bowl texture names.
	/// </summary>
	private void Bowling()                                         
	{
		for(int i = 0; i < _materials.Count; i++)
		{
			if(_materials[i]._materialName == "Road")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "BowlRoad")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
			
			if(_materials[i]._materialName == "Corner")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "BowlCorner")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
			
			if(_materials[i]._materialName == "Bridge")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "BowlBridge")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
		}
		
		_rain.Stop();
		_snow.Stop();
		
		_lightsOnScene.GetComponent<Light>().enabled = true;
		
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		
		RenderSettings.fog = true;
		
		_magnetoLight.enabled = false;
		
		_screenNoise.enabled = false;
	}

	/// <summary>
	/// Uses the same lookup as Football, with the SwimmingPool texture names; matching is exact and
	/// case-sensitive.
	/// </summary>
	private void SwimmingPool()
	{
		for(int i = 0; i < _materials.Count; i++)
		{
			if(_materials[i]._materialName == "Road")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SwimmingPoolRoad")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
			
			if(_materials[i]._materialName == "Corner")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SwimmingPoolCorner")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
			
			if(_materials[i]._materialName == "Bridge")
			{
				for(int j = 0; j < _textures.Count; j++)
				{
					if(_textures[j]._textureName == "SwimmingpoolBridge")
					{				
						_materials[i]._material.mainTexture = _textures[j]._texture;
					}
				}
			}
		}
		
		_rain.Stop();
		_snow.Stop();
		
		_lightsOnScene.GetComponent<Light>().enabled = true;
		
		_mainCamera.backgroundColor = _mainCameraOryginBackground;
		RenderSettings.ambientEquatorColor = _equatorColorOrygin;
		RenderSettings.ambientSkyColor = _skyColorOrygin;
		
		RenderSettings.fog = true;
		
		_magnetoLight.enabled = false;
		
		_screenNoise.enabled = false;
	}
}

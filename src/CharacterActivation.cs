/*
 * Drives the avatar selection screen, where each child of this object is one ball, shown colored
 * or grayscale depending on whether GameStateSingleton records it as bought. When a ball scrolls
 * to the front, CharacterAvatar calls CheckSelectedAvatar, which stores that ball in a static
 * field, fills in its name and price labels and shows either the Buy or the Select button. Tapping
 * that same ball buys it or starts play, and Play saves it as current, raises OnPlayAvatar and
 * grows the loader vignette before loading the gameplay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterActivation : MonoBehaviour
{
	/// <summary>
	/// Shader put on a copy of a ball's material to show it in color; _grayscaleShader below marks
	/// balls not yet bought.
	/// </summary>
	[SerializeField]
	private Shader _coloredShader;
	[SerializeField]
	private SelectorScript _selector;
	[SerializeField]
	private AvatarData _avatar;
	[SerializeField]
	private Shader _grayscaleShader;
	[SerializeField]
	private Text _name;
	[SerializeField]
	private Text _price;
	[SerializeField]
	private PurchaserScript _purchaser;

	/// <summary>
	/// Mirror of the last label texts, static so other scripts can read them without a reference.
	/// </summary>
	public static string _pricetext;
	public static string _nametext;
	/// <summary>
	/// Static, so every instance shares it; it stays null until CheckSelectedAvatar first runs, and
	/// Buy, Buy(string) and Play read it without a null check.
	/// </summary>
	public static Transform _currentSelectedAvatar;

	public Transform CurrentSelectedAvatar{get{return _currentSelectedAvatar;}}

	/// <summary>
	/// Set in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static CharacterActivation CA;

	public delegate void PlayAvatar();
	/// <summary>
	/// Starts as an empty delegate so Play can raise it without checking for subscribers;
	/// CharacterAvatar instances subscribe while they are enabled.
	/// </summary>
	public static PlayAvatar OnPlayAvatar = delegate {};

	public Button BuyButton;
	public Button SelectButton;
	public Animator Roseta;
	public RectTransform LoaderVigniete;

	/// <summary>
	/// Sets the starting look of every child ball from the saved purchase state, matching each one
	/// by its transform name.
	/// </summary>
	private void Awake()
	{
		CA = this;
		// Removed again in OnDestroy so the static event keeps no reference to a destroyed screen.
		TapAvatarScript.OnTapAvatar += CheckTap;

		for (int i = 0; i < transform.childCount; i++) 
		{
			if(!GameStateSingleton.Instance.IsAvatarBought(transform.GetChild(i).transform.name))
			{
				// An unbought ball is grayed only when its material has a main texture; with no
				// texture it is shown colored instead.
				if(transform.GetChild(i).GetComponent<MeshRenderer>().material.mainTexture)
				{
					SetGrayscaleAvatar(transform.GetChild(i).GetComponent<MeshRenderer>());
				}
				else
				{
					SetColoredAvatar(transform.GetChild(i).GetComponent<MeshRenderer>());
				}
			}
			else
			{
				// The bought ball that is the saved current avatar gets the selector attached and
				// keeps its material as it is; every other bought ball is colored.
				if(GameStateSingleton.Instance.GetCurrentAvatar() == transform.GetChild(i).transform.name)
				{
					SetSelectedAvatar(transform.GetChild(i));
				}
				else
				{
					SetColoredAvatar(transform.GetChild(i).GetComponent<MeshRenderer>());
				}
			}
		}
	}

	private void OnDestroy()
	{
		TapAvatarScript.OnTapAvatar -= CheckTap;
	}

	/// <summary>
	/// Handles a tap on a ball, ignoring taps on any ball other than the one in front; when both
	/// buttons are hidden, as they are after Play, a tap does nothing.
	/// </summary>
	private void CheckTap(Transform avatar)
	{
		if(_currentSelectedAvatar == avatar)
		{
			//if the button Buy is active, buy the avatar


			//else if the avatar is our current choosed avatar we'll start the game
			if(BuyButton.gameObject.activeSelf)
			{
				_purchaser.Buy();
			}
			else if(SelectButton.gameObject.activeSelf)
			{
				Play ();
			}
		}
	}

	/// <summary>
	/// Called when a ball reaches the front; the label case is chosen by AvatarData's name for the
	/// transform, while the bought check below uses the raw transform name.
	/// </summary>
	public void CheckSelectedAvatar(Transform avatar)
	{
		_currentSelectedAvatar = avatar;

		switch (_avatar.GetAvatarName(_currentSelectedAvatar.name))
		{
		case "sun":
			_name.text = 	"太 阳";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "apple":
			_name.text = 	"苹 果 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "orange":
			_name.text = 	"甜 橙 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "strawberry":
			_name.text = 	"草 莓 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "tomato":
			_name.text = 	"番 茄 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "fox":
			_name.text = 	"狐 狸 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "ladybug":
			_name.text = 	"瓢 虫 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "lion":
			_name.text = 	"酷 狮 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "seal":
			_name.text = 	"海 豹 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "pig":
			_name.text = 	"猪 猪 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "mouse":
			_name.text = 	"老 鼠 球";
			_price.text = 	"金币*1000";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "tiger":
			_name.text = 	"萌 虎 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "bear":
			_name.text = 	"熊 熊 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "monkey":
			_name.text = 	"猴 子 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "koala":
			_name.text = 	"考 拉 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "puppy":
			_name.text = 	"狗 狗 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "kitten":
			_name.text = 	"猫 猫 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "panda":
			_name.text = 	"熊 猫 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "unicorn":
			_name.text = 	"独 角 兽 球";
			_price.text = 	"金币*1000";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		// The starter ball is free, so it shows no price.
		case "chicken":
			_name.text = 	"帅 鸡 球";
			_price.text = 	"";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "pitchy":
			_name.text = 	"棒 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "tenny":
			_name.text = 	"网 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "volly":
			_name.text = 	"排 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "footy":
			_name.text =	"足 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "snooky":
			_name.text = 	"台 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "bowly":
			_name.text = 	"保 龄 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "spaldy":
			_name.text = 	"篮 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "rock":
			_name.text = 	"巨 石";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "earth":
			_name.text = 	"地 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "nut":
			_name.text = 	"坚 果";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "raspberry":
			_name.text = 	"木 莓 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "blueberry":
			_name.text = 	"蓝 莓 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "praline":
			_name.text = 	"糖 仁 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "bomb":
			_name.text = 	"炸 弹 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "magic ball":
			_name.text = 	"魔 法 球";
			_price.text = 	"金币*500";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "disco":
			_name.text = 	"舞 会 球";
			_price.text = 	"金币*200";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "watermelon":
			_name.text = 	"西 瓜 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "mango":
			_name.text = 	"芒 果 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		case "lemon":
			_name.text = 	"柠 檬 球";
			_price.text = 	"金币*100";
			_nametext = _name.text;
			_pricetext = _price.text;
			break;
		// An unlisted name leaves both labels and their static mirrors showing the previous ball's
		// text.
		default:
			break;
		}
		// Exactly one of the two buttons is left active, and CheckTap relies on that to choose
		// between buying and playing.
		if(GameStateSingleton.Instance.IsAvatarBought(_currentSelectedAvatar.name))
		{
			BuyButton.gameObject.SetActive(false);
			SelectButton.gameObject.SetActive(true);
		}
		else
		{
			BuyButton.gameObject.SetActive(true);
			SelectButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Records the front ball as bought, then swaps to the Select button and recolors only the
	/// child that is that same transform.
	/// </summary>
	public void Buy()
	{
		GameStateSingleton.Instance.BuyAvatar(_currentSelectedAvatar.name);

		BuyButton.gameObject.SetActive(false);
		SelectButton.gameObject.SetActive(true);

		foreach (Transform charInstance in transform)
		{
			if(charInstance == _currentSelectedAvatar)
			{
				SetColoredAvatar(charInstance.GetComponent<MeshRenderer>());
			}
		}
	}

	/// <summary>
	/// Only flips the buttons when the bought avatar is still the one in front; the ball named
	/// avatarName is recolored wherever it stands.
	/// </summary>
	public void Buy(string avatarName)
	{
		if(_currentSelectedAvatar.name == avatarName)
		{
			BuyButton.gameObject.SetActive(false);
			SelectButton.gameObject.SetActive(true);
		}

		foreach (Transform object3D in transform)
		{
			if(object3D.name == avatarName)
			{
				SetColoredAvatar(object3D.GetComponent<MeshRenderer>());
			}
		}
	}

	/// <summary>
	/// Recolors every direct child whose name equals name exactly, leaving the buttons and the
	/// saved purchase state alone.
	/// </summary>
	public void restoreALL(string name)
	{
		foreach (Transform object3D in transform)
		{
			if(object3D.name.Equals(name))
			{
				SetColoredAvatar(object3D.GetComponent<MeshRenderer>());
			}
		}
	}

	/// <summary>
	/// Plays the sound and starts the vignette with no delay, so this path also ends in loading the
	/// gameplay scene.
	/// </summary>
	public void Back()
	{
		SFXControllerScript.Instance.Play("play");
		StartCoroutine(ShowLoaderVigniete(0));
	}

	/// <summary>
	/// Commits the front ball: attaches the selector, saves it as current and raises OnPlayAvatar
	/// so the front CharacterAvatar turns around.
	/// </summary>
	public void Play()
	{
		SetSelectedAvatar(_currentSelectedAvatar);
		GameStateSingleton.Instance.SetCurrentAvatar(_currentSelectedAvatar.name);
		OnPlayAvatar();

		Roseta.SetTrigger("Play");

		BuyButton.gameObject.SetActive(false);
		SelectButton.gameObject.SetActive(false);

		// The vignette starts growing after a one-second wait, whereas Back starts it at once.
		StartCoroutine(ShowLoaderVigniete(1));
		SFXControllerScript.Instance.Play("select");
	}

	/// <summary>
	/// Copies the renderer's current material and changes only its shader, so the texture and other
	/// properties carry over; each call assigns a new material instance.
	/// </summary>
	private void SetColoredAvatar(MeshRenderer renderer)
	{
		Material newMaterial = new Material(renderer.material);
		newMaterial.shader = _coloredShader;
		renderer.material = newMaterial;
	}

	private void SetGrayscaleAvatar(MeshRenderer renderer)
	{
		Material newMaterial = new Material(renderer.material);
		newMaterial.shader = _grayscaleShader;
		renderer.material = newMaterial;
	}

	/// <summary>
	/// Moves the selector marker onto the given ball; Awake uses it for the saved avatar and Play
	/// uses it for the ball being played.
	/// </summary>
	private void SetSelectedAvatar(Transform avatar)
	{
		_selector.AttachTo(avatar);
	}

	/// <summary>
	/// Waits waitForLoad seconds, then eases the scale toward 2 each frame and loads the scene once
	/// x passes 1.9, since Lerp only approaches 2. At 60 fps, starting from a scale of 1, this
	/// takes about 34 frames, roughly half a second.
	/// </summary>
	private IEnumerator ShowLoaderVigniete(int waitForLoad)
	{
		yield return new WaitForSeconds(waitForLoad);
		while(LoaderVigniete.localScale.x<1.9f){
			LoaderVigniete.localScale = Vector3.Lerp(LoaderVigniete.localScale, Vector3.one * 2f, Time.deltaTime * 4f);
			yield return null;
		}
		SceneManager.LoadScene("gameplay");
	}
}

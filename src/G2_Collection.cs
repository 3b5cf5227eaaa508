/*
 * Shows one collection slot. ReFresh reads the slot's current table entry from player data, fills
 * the icon, localized title, description and progress, and enables the level-up button once the
 * current value reaches the target. LevelUp moves the slot to the table's next entry and raises
 * the effect-change event, which G2_CollectionManager answers by rebuilding the summed effects.
 */
using EVVONEX;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class G2_Collection : MonoBehaviour
{
	public Image _Icon;

	public Text _Title;

	public Text _Desc;

	public Image _Progressbar;

	public Text _ProgreeText;

	public Text _btnText;

	public GameObject _btn;

	public GameObject _collectionPreViewPop;

	public int _collectionID;

	private Button btn;

	private Button _infoBtn;

	public bool _isPreview;

	public ParticleSystem _eftLevelUp;

	private int curTblID;

	private int curMoney;

	private int reqMoney;

	private int maxLevel;

	private int _lang;

	private int current;

	private int Target;

	private StringBuilder _sb = new StringBuilder(string.Empty);

	/// <summary>
	/// 1 when the slot's target is reached, 0 otherwise; set by ReFresh.
	/// </summary>
	public int _notify;

	private void Awake()
	{
		_isPreview = false;
		// The icon button always opens the preview popup.
		_infoBtn = _Icon.gameObject.GetComponent<Button>();
		_infoBtn.onClick.AddListener(PreView);
		btn = _btn.gameObject.GetComponent<Button>();
		if (_isPreview)
		{
			btn.onClick.AddListener(PreView);
		}
		else
		{
			btn.onClick.AddListener(LevelUp);
		}
	}

	private void OnEnable()
	{
		_lang = BF_Singleton_MonoBehaviour<BF_App>.Instance.LoadLanguage();
		// Skipped until tables are loaded, since every lookup in ReFresh goes through them.
		if (BF_Singleton<BF_Table>.Instance.IsTableComplete())
		{
			ReFresh();
		}
	}

	private void ReFresh()
	{
		_lang = BF_Singleton_MonoBehaviour<BF_App>.Instance.LoadLanguage();
		curTblID = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[_collectionID].collectionID;
		current = BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[_collectionID].currentValue;
		Target = BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).targetValue;
		_Icon.sprite = Dradetix_Resource.GetSprite(BF_Singleton<BF_Table>.Instance.GetTblResource(BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).resource).resource);
		_Title.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).stringID_Name).language[_lang].str;
		_Desc.text = BF_Singleton<BF_Table>.Instance.GetTblStringCommon(BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).stringID_Desc).language[_lang].str;
		// Progress as a fraction: current 3 and target 10 give 0.3 and the text 3/10.
		_Progressbar.fillAmount = (float)current / Target;
		_sb.Remove(0, _sb.Length);
		_sb.Append(current);
		_sb.Append("/");
		_sb.Append(Target.ToString());
		_ProgreeText.text = _sb.ToString();
		if (current >= Target)
		{
			if (!_isPreview)
			{
				btn.interactable = true;
			}
			else
			{
				// In preview mode the button stays clickable; only its color marks reached (blue)
				// or not (grey).
				btn.GetComponent<Image>().color = new Color32(30, 159, 230, byte.MaxValue);
			}
			_notify = 1;
		}
		else
		{
			if (!_isPreview)
			{
				btn.interactable = false;
			}
			else
			{
				btn.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
			}
			_notify = 0;
		}
	}

	private void PreView()
	{
		_collectionPreViewPop.GetComponent<G2_CollectionPreview>()._collectionID = _collectionID;
		_collectionPreViewPop.GetComponent<G2_CollectionPreview>()._gameObject = gameObject;
		Dradetix_Popup.instance.ShowSub(_collectionPreViewPop);
	}

	private void LevelUp()
	{
		// nextID 0 marks the last entry; the button is then disabled instead.
		if (BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).nextID != 0)
		{
			_eftLevelUp.Play();
			// Only the table ID advances; currentValue is kept, so ReFresh compares it against the
			// next entry's target.
			BF_Singleton<BF_DataManager>.Instance.playerData._CollectionInfo[_collectionID].collectionID = BF_Singleton<BF_Table>.Instance.GetTblCollection(curTblID).nextID;
			ReFresh();
			EventManager.SetEffectChange();
		}
		else
		{
			btn.interactable = false;
		}
	}
}

/*
 * Forwards a level-up button press to _gameObject as a LevelUp message carrying _collectionID. The
 * object deactivates itself in Awake, so it stays hidden until something enables it.
 */
using System;
using System.Text;
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

public class G2_EnchantPreview : MonoBehaviour
{
    public Text _title;
    public Image _icon;
    public Image _imageArrow;
    public Text _currentText;
    public Text _nextString;

    public Button _btnLevelUp;
    public int _collectionID;
    public GameObject _gameObject;

    private int _curTblID;
    private int _nextTblID;
    private int _current;
    private int _Target;
    private int _lang;

    StringBuilder _sb = new StringBuilder(String.Empty);

    void Awake()
    {
        _btnLevelUp = _btnLevelUp.gameObject.GetComponent<Button>();
        _btnLevelUp.onClick.AddListener(LevelUp);
        gameObject.SetActive(false);
    }

    public void LevelUp()
    {
        // SendMessage needs a LevelUp method that accepts the int on _gameObject or on one of its
        // components.
        _gameObject.SendMessage("LevelUp", _collectionID);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}

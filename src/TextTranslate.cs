/*
 * Switches a UI Text between its English and Russian strings on request, fetching the Text
 * component lazily on first use and caching it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTranslate : MonoBehaviour {

    Text _thisObjText;
    public string EngStr, RusStr;

	void Start () {
	
	}
    
    public void SetLang(bool isEng, int indexArray = 0)
    {
            if (_thisObjText == null)
                _thisObjText = GetComponent<Text>();
            // Does nothing when the object has no Text component, and indexArray is not read.
            if (_thisObjText != null)
            {
                if (isEng)
                    _thisObjText.text = EngStr;
                else
                    _thisObjText.text = RusStr;
            }
    }
}

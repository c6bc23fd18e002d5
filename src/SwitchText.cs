/*
 * Shows either the Japanese or the English text sprite among its children, chosen once in Start
 * from the system language.
 */
using UnityEngine;

public class SwitchText : MonoBehaviour
{
	SpriteRenderer japaneseText, englishText;

	void SetJapaneseText(bool bJapanese) {
		japaneseText.gameObject.SetActive(bJapanese);
		englishText.gameObject.SetActive(!bJapanese);
	}

    void Start()
    {
		// Children are matched by exact name. Both a JapaneseText and an EnglishText child must
		// exist, because SetJapaneseText uses both.
		SpriteRenderer[] childText = GetComponentsInChildren<SpriteRenderer>();
		foreach(SpriteRenderer r in childText) {
			if(r.name == "JapaneseText") { japaneseText = r; }
			else if(r.name == "EnglishText") { englishText = r; }
		}

		if(Application.systemLanguage == SystemLanguage.Japanese) { SetJapaneseText(true); }
		else { SetJapaneseText(false); }
    }

    void Update()
    {
    }
}

/*
 * Opens the on-screen keyboard prefilled with a label's text, then every 0.1 s, while the label's
 * object is active, copies the keyboard text into the label after passing it through
 * StringUtils.Name.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Tasks;

public class NameInputTask : AbsCoroutineTask
{
    private string goName;

    private TouchScreenKeyboard nameKey;
    private UILabel nameText;
    
    public NameInputTask(string goName) {
        this.goName = goName;
    }
    
    public override IEnumerator OnProccess() {
        nameText = GameObjectPool.Instance.FindComponent<UILabel>(goName);

        string name = nameText.text;

        nameKey = TouchScreenKeyboard.Open(name, TouchScreenKeyboardType.NamePhonePad);

        while(nameText != null && nameText.gameObject.active) {
            if(nameKey != null && nameText != null && !string.IsNullOrEmpty(nameKey.text)) {
                // Input is cut to its first 20 characters before formatting, and empty keyboard
                // text leaves the label as it is.
                if(nameKey.text.Length >= 20) {
                    nameText.text = StringUtils.Name(nameKey.text.Substring(0, 20));
                } else {
                    nameText.text = StringUtils.Name(nameKey.text);

                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        yield break;
    }
}

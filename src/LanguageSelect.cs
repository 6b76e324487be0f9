/*
 * Keeps one language chooser alive across scene loads and, on Start, sets Localization.language to
 * the chosen enum name, such as "Chinese".
 */
using UnityEngine;

public class LanguageSelect : MonoBehaviour
{

    public enum languages
    : int
    {
        English = 0,
        Chinese = 1
    }

    public languages language;

    private static LanguageSelect _instance = null;
    // Use this for initialization
    void Awake()
    {
        // A later copy destroys its own GameObject, so the first instance's language is the one
        // kept.
        if (_instance !=null)
            Destroy(gameObject);
        else
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
    }
	void Start () {
        Localization.language = _instance.language.ToString();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
   
}

/*
 * Builds the language selection list once and confirms a choice before saving it and reloading.
 * availableLanguages and lenguages are read as parallel arrays by position. The initial highlight
 * comes from the device language until the player has picked one, and after that from the saved
 * index.
 */
using UnityEngine;

public class LanguagesController : MonoBehaviour
{
    public string[] availableLanguages = {
    "English", "Español", "Français", "Português", "Русский", "简体中文", "繁體中文", "日本語", "Deutsch", "Italiano", "한국어", "ภาษาไทย", "Melayu"
};
    public SystemLanguage[] lenguages = {
    SystemLanguage.English,
    SystemLanguage.Spanish,
    SystemLanguage.French,
    SystemLanguage.Portuguese,
    SystemLanguage.Russian,
    SystemLanguage.ChineseSimplified,
    SystemLanguage.ChineseTraditional,
    SystemLanguage.Japanese,
    SystemLanguage.German,
    SystemLanguage.Italian,
    SystemLanguage.Korean,
    SystemLanguage.Thai,
    SystemLanguage.Catalan

};
    public GameObject SelectButton;
    public GameObject scrollView;
    bool alreadyShowed;
    public GameObject loadingwin;
    int selectedIdiom;

    public WindowAnimation areyouSureWindoiw;

    int internalIndex;
    public void setWindow()
    {
        if (alreadyShowed==false)
        {
            alreadyShowed = true;
            // A DefaultLanguage of 0 means no choice has been saved yet, so the entry matching the
            // device language is highlighted. If several entries match, the last one wins; if none
            // match, the first entry stays selected.
            if (PlayerPrefs.GetInt("DefaultLanguage")==0)
            {

                for (int i = 0; i < availableLanguages.Length; i++)
                {
                    if (Application.systemLanguage == lenguages[i])
                    {
                        selectedIdiom = i;
                    }
                }
            }
            else
            {
                selectedIdiom = PlayerPrefs.GetInt("SelectedLanguage");
            }

        // The buttons are created only inside the alreadyShowed guard, so opening the window again
        // does not duplicate them.
        for (int i =0;i< availableLanguages.Length;i++)
        {
            GameObject tempSelectButton = Instantiate(SelectButton,scrollView.transform);
                LanguagesButton languagesButton = tempSelectButton.GetComponent<LanguagesButton>();

            languagesButton.lengText.text = availableLanguages[i];
            languagesButton.index=i;
            languagesButton.windowLaun = this;

                if (i== selectedIdiom)
                {
                    languagesButton.selectedElement.SetActive(true);
                }
            }
        }
    }

    public void changeLanguage(int index)
    {
        // Keeps the chosen index until the confirmation window calls yesChangeLanguage.
        internalIndex = index;
        areyouSureWindoiw.ShowWindow();
    }

    public void yesChangeLanguage()
    {
        if (PlayerPrefs.GetInt("DefaultLanguage") == 0)
        {
            // After the first confirmed change, setWindow reads SelectedLanguage instead of the
            // device language.
            PlayerPrefs.SetInt("DefaultLanguage", 1);
        }
        PlayerPrefs.SetInt("SelectedLanguage", internalIndex);
        GameControll.instance.dataBase.updateLang();
        loadingwin.SetActive(true);
        loadingwin.GetComponent<Loading>().click();

    }
}

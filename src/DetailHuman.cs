/*
 * Shows an avatar panel with a health fill for a limited time and keeps a separate hobo HP bar.
 * ShowInfo activates the panel and starts a 3-second timer; Update counts it down and hides the
 * panel through FadeInfo. A static instance is set in Awake or created on first access.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailHuman : MonoBehaviour {

    private static DetailHuman _detail;
    public static DetailHuman Instance
    {
        get
        {
            if (_detail == null)
            {
                GameObject go = new GameObject("Human");
                _detail = go.AddComponent<DetailHuman>();
            }
            return _detail;
        }
    }

    public Image Avatar;
    public Image Health;
    public GameObject frameAvatar;
    public Image HPHobo;

    void Awake()
    {
        if (_detail == null)
        {
            _detail = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (timeActive >= 0)
        {
            timeActive -= Time.deltaTime;
            if (timeActive <= 0)
            {
                FadeInfo();
            }
        }
    }

    float timeActive;
    public void ShowInfo(Sprite avatar, float hp)
    {
        this.frameAvatar.SetActive(true);
        Avatar.sprite = avatar;
        // Image fillAmount is clamped to 0..1, so hp acts as a fraction.
        Health.fillAmount = hp;
        timeActive = 3f;
    }
    public void FadeInfo()
    {
        this.frameAvatar.SetActive(false);
    }

    public void PostHPHobo(float hp)
    {
        HPHobo.fillAmount = hp;
    }
}

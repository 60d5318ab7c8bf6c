using UnityEngine;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using WelbeVel.Rateme;
public class NewSDKShow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Opens the more-games screen through the shared singleton.
    /// </summary>
    public void showMoreGame()
    {
        Singleton<MoreGamesManager>.GetInstance().Show();
    }
    /// <summary>
    /// Opens the rating page through the shared singleton.
    /// </summary>
    public void showRateHandle()
    {
         Singleton<RatemeHandler>.GetInstance().ShowGamePage();
    }
}

using UnityEngine;

public class exit1 : MonoBehaviour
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
    /// Besides hiding this object, this restores normal time in case the game was paused.
    /// </summary>
    public void exitt()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}

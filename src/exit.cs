using UnityEngine;

public class exit : MonoBehaviour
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
    /// Hides this object, for example from a UI button.
    /// </summary>
    public void exitt()
    {
        gameObject.SetActive(false);
    }
}

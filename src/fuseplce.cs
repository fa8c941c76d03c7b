/*
 * Fuse slot: any collider entering shows btn if the fuse is active. The button handler turns on
 * lightt, completes ObjectiveName and hides both the button and this object.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class fuseplce : MonoBehaviour
{
    public GameObject btn;
    public GameObject lightt;
    public string ObjectiveName;
    public GameObject fuse;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (fuse.activeInHierarchy)
        {
            btn.SetActive(true);
        }
    }

    public void lightfnn()
    {
        // The check is repeated on press, so the button does nothing unless the fuse is still
        // active.
        if (fuse.activeInHierarchy)
        {
            lightt.SetActive(true);
            LevelManager.instance.TaskCompleted(ObjectiveName);
            btn.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}

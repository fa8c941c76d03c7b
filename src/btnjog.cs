/*
 * jy fires the gym5 animation and sets the shared static mouseDown flag, which makes Update add to
 * timeMouseDown each frame; jz clears both and reports failure.
 */
using UnityEngine;
using UnityEngine.UI;
public class btnjog : MonoBehaviour
{
    public GameObject myplayer;
    public static bool mouseDown=false;
    public float timeMouseDown;

    private void Update()
    {
        if (mouseDown)
        {
            timeMouseDown += Time.deltaTime; 
        }
    }

    private void jy()
    {
        myplayer.GetComponent<Animator>().SetTrigger("gym5");
        mouseDown = true;
    }
    

    private void jz()
    {
       mouseDown = false;
        timeMouseDown = 0;
       GameManager.Instance.onFail();
    }
}

/*
 * Reports level success to GameManager as soon as this component starts.
 */
using UnityEngine;

public class levelcomp : MonoBehaviour
{
    void Start()
    {
        GameManager.Instance.onSuccess();
    }

    void Update()
    {

    }
}

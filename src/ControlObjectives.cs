using UnityEngine;
using UnityEngine.UI;

public class ControlObjectives : MonoBehaviour
{
    public Dropdown ObjectiveList;

    public Dropdown.OptionDataList objectivesList;
    public Dropdown.OptionData objectives;
    public Sprite sp;
    // Start is called before the first frame update
    void Start()
    {
        // Sets the sprite on the first child under the dropdown's item-text parent.
        ObjectiveList.itemText.transform.parent.GetChild(0).gameObject.GetComponent<Image>().sprite = sp;
        ObjectiveList.Show();
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, so the dropdown list stays open while this popup is active.
        ObjectiveList.Show();
    }
    public void  closeObjectivePopUp()
    {
        this.gameObject.SetActive(false);
    }
}

/*
 * Copies the MoneyAmount value stored in PlayerPrefs into two text fields every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class playertexturechange : MonoBehaviour
{
    public int moneyAmount;
    public Text moneyAmountText;

    public Text moneyAmountText1;
    public static playertexturechange instance;
    void Start()
    {
        instance = this;
        moneyAmount = 10;
        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");


    }
  

    // Update is called once per frame
    void Update()
    {
        // Read again every frame, so other writes to moneyAmount are overwritten by the stored
        // value, which is 0 if the key is absent.
        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");
       moneyAmountText.text = moneyAmount.ToString();

        moneyAmountText1.text = moneyAmount.ToString();

    }           
}

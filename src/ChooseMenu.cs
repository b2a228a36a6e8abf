/*
 * Builds one button per ClawMachines value by cloning the first child as a template, then places
 * the buttons in a grid. CreateButtons expects child 0 to exist and to have a Text component on
 * its own first child. It calls Order once all the children exist.
 */
using UnityEngine;

public class ChooseMenu : MonoBehaviour
{
    public int amountPerRow = 2;
    public float YStartDistance = 20;
    public float YSpaceBetween = 20;
    

    public void CreateButtons()
    {
        // Keeps only the template at index 0. DestroyImmediate removes each child at once, so
        // childCount shrinks on every pass and the loop ends.
        while (transform.childCount > 1)
        {
            DestroyImmediate(transform.GetChild(1).gameObject);
        }

        for (int i = 0;i< System.Enum.GetValues(typeof(GAMEMANAGER.ClawMachines)).Length; i++)
        {
            // The loop index is cast directly to the enum, so index i stands for the machine whose
            // value is i.
            GAMEMANAGER.ClawMachines machine = (GAMEMANAGER.ClawMachines)(i);
            if (i == 0)
            {
                transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = machine.ToString();
                transform.GetChild(0).name = machine.ToString();
            }
            else
            {
                GameObject button = Instantiate(transform.GetChild(0).gameObject, transform);
                button.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = machine.ToString();
                button.name = machine.ToString();
            }
            
        }

        Order();
    }

    public void Order()
    {
        float width = GetComponent<RectTransform>().rect.width;
        float space = width / (amountPerRow + 1);
        for(int i = 0; i<transform.childCount; i++)
        {
            // Integer division gives the row, and i % amountPerRow gives the column. For example,
            // with amountPerRow 2 and width 300, space is 100, so child 3 lands in row 1 at x =
            // -150 + 100*2 = 50.
            int row = Mathf.FloorToInt(i / amountPerRow);
            transform.GetChild(i).localPosition = new Vector3(-width/2 + space*(i%amountPerRow + 1), -YStartDistance - row * YSpaceBetween);
        }
    }

}

/*
 * Answer button for the click graph. CreateItem stores the bar's data and shows its label and
 * sprite. OnClick toggles selection, restyles the button, reports the id to GraphClickController
 * and keeps SwitchTabAnswer's WrongButton list in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphItem : MonoBehaviour
{
    public int id;
    public Sprite sprite;
    public Image spriteIamge;
    public Color color;
    public int count;
    public string name;
    public GraphClickController createGraph;
    bool pressed;

    public void CreateItem(int id, Sprite s, GraphClickController cg, Color c, int value, string str,
        bool isCorrectTemplate)
    {
        this.id = id;
        this.count = value;
        this.color = c;
        this.sprite = s;
        createGraph = cg;
        this.name = str;
        if (spriteIamge != null)
        {
            spriteIamge.sprite = sprite;
        }

        // Needs a Text on the item or one of its children; the label shown is the answer text.
        GetComponentInChildren<Text>().text = name;

        if (isCorrectTemplate)
        {
            ManagerAnswerButton.ChangeSelectColorAnswer(this.GetComponent<Image>());
        }
    }

    public void OnClick()
    {
        // Each click flips the state. The first click selects the item and calls CheckAnswer, the
        // next one deselects it and calls RemoveAnswer. The Contains checks keep the button in
        // WrongButton at most once.
        pressed = !pressed;
        if (pressed)
        {
            ManagerAnswerButton.ChangeSelectColorAnswer(this.GetComponent<Image>());
            createGraph.CheckAnswer(id);
            if (!SwitchTabAnswer.instance.WrongButton.Contains(this.gameObject))
            {
                SwitchTabAnswer.instance.WrongButton.Add(this.gameObject);
            }
        }
        else
        {
            ManagerAnswerButton.ChangeColorAnswer(this.GetComponent<Image>());
            createGraph.RemoveAnswer(id);
            if (SwitchTabAnswer.instance.WrongButton.Contains(this.gameObject))
            {
                SwitchTabAnswer.instance.WrongButton.Remove(this.gameObject);
            }
        }
    }
}

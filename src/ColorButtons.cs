/*
 * A palette button: CreateButton stores a color and controller and tints this object's Image, and
 * OnClick passes that stored color to ColorChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorButtons : MonoBehaviour
{
	public Color buttonColor;

	public GridColorController gridColorController;

	public void CreateButton(Color c, GridColorController gcc)
	{
		buttonColor = c;
		gridColorController = gcc;
		GetComponent<Image>().color = c;
	}

	public void OnClick()
	{
		gridColorController.ColorChanged(buttonColor);
	}
}

/*
 * Static helpers that style answer buttons by state. Idle and selected colours depend on
 * InformationSubscriber.SUBJECT_ID, while correct and wrong colours are fixed. Every styling call
 * ends in AddShadowComponent, which adds a Shadow if the object has none and then sets its colour
 * and a downward offset of seven units. Callers pass a sprite for the state, and these methods
 * tint the Image and adjust its shadow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerAnswerButton
{
	/// <summary>
	/// Sets the idle sprite, then applies the subject's idle colour and shadow.
	/// </summary>
	public static void SpriteSubject(Image image, Sprite SpriteIdle)
	{
		image.sprite = SpriteIdle;
		ChangeColorAnswer(image);
	}

	/// <summary>
	/// Sets the selected sprite, then applies the subject's selected colour and shadow.
	/// </summary>
	public static void SelectSpriteSubejct(Image image, Sprite selectSprite)
	{
		image.sprite = selectSprite;
		ChangeSelectColorAnswer(image);
	}

	public static void WrongAnswer(Image image, Sprite SpriteWrong)
	{
		// A NullReferenceException raised here is caught and logged instead of reaching the
		// caller.
		try
		{
			if (image.GetComponent<Image>() != null || SpriteWrong != null)
			{
				image.sprite = SpriteWrong;
				image.color = WrongColorAnswer();
				AddShadowComponent(image.gameObject, 2);
			}
		}
		catch (System.NullReferenceException t)
		{
			if (t.Message != null)
			{
				Debug.Log("Error when change wrong sprite image for answers ");
			}
		}
	}

	/// <summary>
	/// Tints an existing image in the wrong colour without changing its sprite and returns the same
	/// image, so it can be used inline.
	/// </summary>
	public static Image PathWrongAnswer(Image SpriteWrong)
	{
		SpriteWrong.color = WrongColorAnswer();
		AddShadowComponent(SpriteWrong.gameObject, 1);
		return SpriteWrong;
	}

	/// <summary>
	/// Same as PathWrongAnswer, but with the correct colour and shadow.
	/// </summary>
	public static Image PathCorrectAnswer(Image SpriteCorrect)
	{
		SpriteCorrect.color = CorrectColorAnswer();
		AddShadowComponent(SpriteCorrect.gameObject, 1);
		return SpriteCorrect;
	}

	public static void CorrectAnswer(Image image, Sprite SpirteCorrect)
	{
		// When either the image or the sprite is null, nothing changes.
		if (image != null && SpirteCorrect != null)
		{
			image.sprite = SpirteCorrect;
			image.color = CorrectColorAnswer();
			AddShadowComponent(image.gameObject, 1);
		}
	}

	public static Color CorrectColorAnswer()
	{
		return HexColorManager.HexToColor("#008b3b");
	}

	public static Color WrongColorAnswer()
	{
		return HexColorManager.HexToColor("#bf0909");
	}

	/// <summary>
	/// Only subject ids 1, 2 and 3 are styled. For any other id, and for a null image, the image is
	/// left as it is.
	/// </summary>
	public static void ChangeColorAnswer(Image image)
	{
		if (!(image != null))
		{
			return;
		}
		switch (InformationSubscriber.SUBJECT_ID)
		{
		case 1:
			image.color = HexColorManager.HexToColor("29ABE2");
			AddShadowComponent(image.gameObject, 0);
			break;
		case 2:
			image.color = HexColorManager.HexToColor("EFAC31");
			AddShadowComponent(image.gameObject, 0);
			break;
		case 3:
			image.color = HexColorManager.HexToColor("A8A8DE");
			AddShadowComponent(image.gameObject, 0);
			break;
		}
	}

	/// <summary>
	/// Selected-state counterpart of ChangeColorAnswer, using different tints and shadow style 3
	/// for subjects 1 to 3.
	/// </summary>
	public static void ChangeSelectColorAnswer(Image image)
	{
		if (!(image != null))
		{
			return;
		}
		switch (InformationSubscriber.SUBJECT_ID)
		{
		case 1:
			image.color = HexColorManager.HexToColor("9ECEDB");
			AddShadowComponent(image.gameObject, 3);
			break;
		case 2:
			image.color = HexColorManager.HexToColor("EAD3AD");
			AddShadowComponent(image.gameObject, 3);
			break;
		case 3:
			image.color = HexColorManager.HexToColor("D3D3E0");
			AddShadowComponent(image.gameObject, 3);
			break;
		}
	}

	/// <summary>
	/// answer selects the shadow style: 0 (idle) and 3 (selected) pick a colour per subject, 1 uses
	/// the correct shadow colour and 2 the wrong one. Example: answer 2 on an object without a
	/// Shadow adds one, tints it with the wrong shadow colour and offsets it by (0, -7).
	/// </summary>
	private static void AddShadowComponent(GameObject game, int answer)
	{
		switch (answer)
		{
		case 0:
			// An unknown subject id here adds no shadow and leaves an existing one untouched.
			switch (InformationSubscriber.SUBJECT_ID)
			{
			case 1:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("2799C1");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					// No Shadow existed before this line, so the following GetComponent finds the
					// one just added.
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("2799C1");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			case 2:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("B6842C");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("B6842C");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			case 3:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("7754A2");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("7754A2");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			}
			break;
		case 1:
			// The correct and wrong styles ignore the subject; only idle and selected vary by
			// subject.
			if (CheckComponent.HasComponent<Shadow>(game))
			{
				game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("066D31");
				game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
			}
			else
			{
				game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("066D31");
				game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
			}
			break;
		case 2:
			if (CheckComponent.HasComponent<Shadow>(game))
			{
				game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("920303");
				game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
			}
			else
			{
				game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("920303");
				game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
			}
			break;
		case 3:
			switch (InformationSubscriber.SUBJECT_ID)
			{
			case 1:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("86B7BF");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("86B7BF");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			case 2:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("8E82A0");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("8E82A0");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			case 3:
				if (CheckComponent.HasComponent<Shadow>(game))
				{
					game.GetComponent<Shadow>().effectColor = HexColorManager.HexToColor("CCB79A");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				else
				{
					game.AddComponent<Shadow>().effectColor = HexColorManager.HexToColor("CCB79A");
					game.GetComponent<Shadow>().effectDistance = new Vector2(0f, -7f);
				}
				break;
			}
			break;
		}
	}
}

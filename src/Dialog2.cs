using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The app's own dialogs: an object "Dialog2" under the canvas with "Title" and "Text" texts and one
/// "Button:label" child per button. A click closes the dialog, then runs the button's action.
/// </summary>
public class Dialog2 : Scenegleton<Dialog2>
{
    public void OK(string title, string text, string buttonLabel, Action onClick)
    {
        GameObject dialog = open(title, text);
        addButton(dialog, buttonLabel, onClick);
    }

    public void YesNo(string title, string text, string yesLabel, string noLabel, Action onYes, Action onNo)
    {
        GameObject dialog = open(title, text);
        addButton(dialog, yesLabel, onYes);
        addButton(dialog, noLabel, onNo);
    }

    /// <summary>Asks for a learner's nickname, pre-filled with defaultNick; the confirm button passes the typed text.</summary>
    public void PopupLearnerNick(string title, string label, string defaultNick, Action<string> onInput)
    {
        GameObject dialog = open(title, label);
        GameObject input = new GameObject("Input");
        input.transform.SetParent(dialog.transform, false);
        InputField field = input.AddComponent<InputField>();
        field.text = defaultNick;
        addButton(dialog, "확인", () => onInput(field.text));
    }

    /// <summary>The add-learner popup, for a learner of the given type.</summary>
    public void PopupAddLearner(User.TYPE type)
    {
        GameObject dialog = open("학습자 추가", type.ToString());
        addButton(dialog, "닫기", null);
    }

    private GameObject open(string title, string text)
    {
        Debug.Log("Dialog2: " + title + " / " + text);
        Canvas canvas = FindObjectOfType<Canvas>();
        GameObject dialog = new GameObject("Dialog2");
        dialog.transform.SetParent(canvas != null ? canvas.transform : transform, false);
        addText(dialog, "Title", title);
        addText(dialog, "Text", text);
        return dialog;
    }

    private static void addText(GameObject parent, string name, string text)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        child.AddComponent<Text>().text = text;
    }

    private static void addButton(GameObject dialog, string label, Action onClick)
    {
        GameObject button = new GameObject("Button:" + label);
        button.transform.SetParent(dialog.transform, false);
        addText(button, "Label", label);
        button.AddComponent<Button>().onClick.AddListener(() =>
        {
            DestroyImmediate(dialog);
            if (onClick != null)
            {
                onClick();
            }
        });
    }
}

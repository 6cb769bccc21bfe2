using UnityEngine;

/// <summary>
/// Кнопка GUI: события нажатия и наведения указателя от ControllerInput
/// </summary>
public class MGUIButton : MonoBehaviour
{
    public int ButtonID;
    //заблокированная кнопка не вызывает событий
    public bool blockButton;

    public event EventHandlerMGUIButton eventPushOnButton;
    public event EventHandlerMGUIButton eventCursorOnButton;
    public event EventHandlerMGUIButton eventCursorOutButton;

    private bool cursorOn;  //указатель над кнопкой
    private bool picking;   //указатель был над кнопкой в этом кадре

    public bool BlockButton
    {
        get { return blockButton; }
        set { blockButton = value; }
    }

    //вкл./выкл. коллайдер кнопки
    public bool SetCollision
    {
        set { collider.enabled = value; }
    }

    //кнопка на слое GUI, где её ищет ControllerInput
    protected virtual void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("GUI");
    }

    //указатель ушёл с кнопки
    protected virtual void Update()
    {
        if (cursorOn && !picking)
        {
            CursorOutButton();
        }
        picking = false;
    }

    //ControllerInput: нажатие над кнопкой
    public void PushOnButton()
    {
        if (!blockButton && ControllerInput.Push && eventPushOnButton != null)
        {
            eventPushOnButton(this);
        }
    }

    //ControllerInput: указатель над кнопкой в этом кадре
    public void PickingOfButton()
    {
        picking = true;
    }

    //ControllerInput: указатель над кнопкой, событие один раз при наведении
    public virtual void CursorOnButton()
    {
        if (!cursorOn)
        {
            cursorOn = true;
            if (!blockButton && eventCursorOnButton != null)
            {
                eventCursorOnButton(this);
            }
        }
    }

    public virtual void CursorOutButton()
    {
        cursorOn = false;
        if (!blockButton && eventCursorOutButton != null)
        {
            eventCursorOutButton(this);
        }
    }
}

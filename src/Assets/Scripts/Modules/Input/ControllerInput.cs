using UnityEngine;

/// <summary>
/// Скрипт преобразовывает ввод с мыши или джоустика в вход для GUI
/// </summary>
public class ControllerInput : MonoBehaviour
{
    private static bool _pushEnd = false;                       //производится нажатие в текущем кадре
    private static bool _pushing = false;                       //находиться в состояние нажатия
    private static bool _push = false;                          //первое нажатие или какое событие?
    private static bool _pickInMGUI = false;                    //указатель над GUI элементом
    private static bool _isMGUIContat = false;                  //указатель в области GUI
    private static bool _anyClcik = false;                      //любая клавишь клавиатуры нажата
    private static Vector3 _position;                           //позиция указателя
    public bool touchMode;                                      //тач-режим
    private Camera cam;
    private int maskGUI;
    private MGUIButton oldButton;
    private RaycastHit hit;
    private Ray ray;
    private Touch touch;
    private bool touchTrue;
    private MGUIButton button;
    private static ControllerInput _this;

    public static bool Pushing { get { return _pushing; } } //находиться в состояние нажатия
    public static bool Push { get { return _push; } }       //первое нажатие или какое событие?
    public static bool PushEnd { get { return _pushEnd; } } //производится нажатие в текущем кадре
    public static Vector3 Position { get { return _position; } }    //позиция указателя
    public static bool PickInMGUI { get { return _pickInMGUI; } }    //указатель над GUI элементом
    public static bool TouchMode { get { return _this.touchMode; } }      //тач-режим
    public static bool IsMGUIContat { get { return _isMGUIContat; } }   //указатель в области GUI
    public static bool AnyKey { get { return _anyClcik; } }  //любая клавишь клавиатуры нажата

	//-----------------------------------------------------------------LOGIKA-------------------------------------------------

    //очистка переменных
    public static void Clear()
    {
        // All flags are per frame. The position is parked at (-100, 0, -100), outside the screen.
        _anyClcik = _isMGUIContat = _pickInMGUI = _push = _pushing = _pushEnd = false;
        _position = new Vector3(-100, 0, -100);
    }

    //активация модуля
    protected virtual void Awake()
    {
        Clear();
        useGUILayout = false;
        // This needs an object tagged CameraGUI that has a Camera. GUI rays are cast from that
        // camera.
        cam = GameObject.FindGameObjectWithTag("CameraGUI").GetComponent<Camera>();
        // Raycasts hit only the GUI layer.
        maskGUI = 1 << LayerMask.NameToLayer("GUI");
        _this = this;
    }


    //основной цикл
    void Update()
    {
        if (!touchMode)
        {
            MouseCikl();
            // In mouse mode any key or mouse button counts. In touch mode any touch counts.
            _anyClcik = Input.anyKey;
        }
        else
        {
            TouchCikl();
            _anyClcik = touchTrue;
        }
        // This runs after input is read, so buttons see this frame's flags.
        UpdateMGUI();
    }

    //деактивация  модуля
    void OnDestroy()
    {
        _this = null;
        Clear();
    }

    //обновление GUI набора
    void UpdateMGUI()
    {
        ray = cam.ScreenPointToRay(_position);
        _isMGUIContat = false;
        if (Physics.Raycast(ray, out hit, 1000.0f, maskGUI))
        {
            button = hit.transform.GetComponent<MGUIButton>();
            if (button != null)
            {
                // PickInMGUI is true only while the pointer stays on the same button it was on
                // last time a button was hit.
                if (oldButton == button)
                {
                    _pickInMGUI = true;
                }
                else
                {
                    _pickInMGUI = false;
                }
                button.PushOnButton();
                button.PickingOfButton();
                // The hover callback runs only for the mouse, because touch has no hover.
                if (!touchMode)
                {
                    button.CursorOnButton();
                }
                oldButton = button;
            }
            _isMGUIContat = true;
        }
    }


    //логика для мыши
    void MouseCikl()
    {
        MouseReturnClick();
    }

    //логика для мыши
    void MouseReturnClick()
    {
        // Clear first, because every flag must reflect this frame's input only.
        Clear();
        _position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            _push = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            _pushEnd = true;
        }
        if (Input.GetMouseButton(0))
        {
            _pushing = true;
        }
    }

    //логика для тача
    void TouchCikl()
    {
        touchTrue = false;
        // Only the first touch is used, and extra fingers are ignored.
        if (Input.touches.Length >= 1)
        {
            touchTrue = true;
            touch = Input.touches[0];
        }
        TouchReturnClick();
    }

    //логика для тача
    void TouchReturnClick()
    {
        // With no touch, the position stays parked off-screen, so no button is under it.
        Clear();
        if (touchTrue)
        {
            _position = touch.position;
            if (touch.phase == TouchPhase.Began)
            {
                _push = true;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                _pushEnd = true;
            }
            // Pushing is set only on Moved, not while a finger is held still.
            if (touch.phase == TouchPhase.Moved)
            {
                _pushing = true;
            }
        }
    }
}

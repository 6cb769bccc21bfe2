/*
 * While play is set, eases an icon's uniform scale toward sizeTo each frame and snaps it back to
 * sizeFrom after timeToReset seconds, giving a repeating grow pulse. Lerp with speed*deltaTime
 * closes a fraction of the remaining gap each frame, so the scale nears sizeTo without landing on
 * it exactly.
 */
using UnityEngine;

public class IcoScalePingPong : MonoBehaviour
{
    public Transform _trIco;                        //трансформ иконки
    public float sizeFrom = 0.3f;                   //от размера
    public float sizeTo = 0.5f;                     //до размера
    public float timeToReset = 2;                   //время на сброс
    public float speed = 4;                         //скорость
    public bool play;                               //работать
    private float timer;

    void Update()
    {
        if (play)
        {
            if ((timer = timer + Time.deltaTime) > timeToReset)
            {
                timer = 0;
                _trIco.localScale = new Vector3(sizeFrom, sizeFrom, sizeFrom);
            }
            _trIco.localScale = Vector3.Lerp(_trIco.localScale, new Vector3(sizeTo, sizeTo, sizeTo), speed * Time.deltaTime);
        }
    }
}

using UnityEngine;

/// <summary>
/// Число строкой мешей цифр
/// </summary>
public class MGUINumberCollectionLine : MonoBehaviour
{
    public Mesh[] numbers;              //меши цифр 0..9
    public MeshFilter[] digits;         //места цифр слева направо
    public Material[] materials;        //материал по MGUINumberColor

    //показать число
    public void SetNumber(int number)
    {
        //знака минус нет
        if (number < 0)
        {
            number = 0;
        }
        string text = number.ToString();
        for (int i = 0; i < digits.Length; i++)
        {
            digits[i].renderer.enabled = i < text.Length;
            if (i < text.Length)
            {
                digits[i].mesh = numbers[text[i] - '0'];
            }
        }
    }

    //показать число цветом
    public void SetNumber(int number, MGUINumberColor color)
    {
        SetColor(color);
        SetNumber(number);
    }

    public void SetColor(MGUINumberColor color)
    {
        foreach (MeshFilter d in digits)
        {
            d.renderer.material = materials[(int)color];
        }
    }

    //скрыть число
    public void Clear()
    {
        foreach (MeshFilter d in digits)
        {
            d.renderer.enabled = false;
        }
    }
}

/*
 * Tints the sibling RawImage by emotion index: 0 red, 1 yellow, 2 blue, 3 magenta. Any other value
 * keeps the previous color, and ClearEmotion resets it to gray.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EmotionShower : MonoBehaviour
{
    public RawImage emotionPicture;
    public void Awake()
    {
        emotionPicture = GetComponent<RawImage>();
    }

    //根据情绪设置情绪图片
    public void ChangeEmotion(int emotionValue)
    {
        if (emotionValue == 0)
        {
            emotionPicture.color = Color.red;
        }
        if (emotionValue == 1)
        {
            emotionPicture.color = Color.yellow;
        }
        if (emotionValue == 2)
        {
            emotionPicture.color = Color.blue;
        }
        if (emotionValue == 3)
        {
            emotionPicture.color = Color.magenta;
        }
    }

    public void ClearEmotion()
    {
        emotionPicture.color = Color.gray;
    }
}

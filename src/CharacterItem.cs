/*
 * Asset type holding two sad and two happy sprites for a character, creatable from the Create
 * menu.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "NewItem", menuName = "CharacterAnimator/CharacterImage")]
[System.Serializable]
public class CharacterItem : ScriptableObject
{
    public Sprite SadImage1;
    public Sprite SadImage2;//生气表情图片
    public Sprite HappyImage1;
    public Sprite HappyImage2;// 喜悦表情图片
}

/*
 * Asset form of the five answer arrays, created from the Create menu under Answer/AnswerItem, with
 * no logic.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "NewItem", menuName = "Answer/AnswerItem")]
public class questionAnswer:ScriptableObject
{
    public string[] entry1Answerbank;
    public string[] entry2Answerbank;
    public string[] entry3Answerbank;
    public string[] entry4Answerbank;
    public string[] entry5Answerbank;
  
}

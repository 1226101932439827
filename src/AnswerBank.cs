/*
 * Holds five inspector-filled string arrays of dialogue answers, with no logic.
 */
using TMPro;
using UnityEngine;

public class AnswerBank : MonoBehaviour
{
    // 对话集
    public string[] entry1Answerbank;
    public string[] entry2Answerbank;
    public string[] entry3Answerbank;
    public string[] entry4Answerbank;
    public string[] entry5Answerbank;
}

using System.Collections.Generic;
using UnityEngine;

// Definicion de la utilidad de mostrar preguntas
[System.Serializable]
public class QuestionBank
{
    public string topic;
    public string question;
    public List<string> options;
    public int correctAnswerIndex;
}

using System;
using UnityEngine;
using RTLService;

public class ArabicTextUtil
{
    public static string get_text(string text, RTL.NumberFormat numberFormat=RTL.NumberFormat.ArabicContext, bool isLtrText=false, int wordWrapBias=75)
    {
        string result_text=string.Empty;
        #if UNITY_ANDROID || UNITY_IPHONE
        if (text.Contains("\n"))
        {
            string[] split_sentences = text.Split('\n');
            for(int i=0;i<split_sentences.Length;i++)
            {
                string buffer_text = RTL.GetText(split_sentences[i], numberFormat, isLtrText, wordWrapBias);
                result_text += buffer_text + (i < split_sentences.Length - 1 ? "\n" : "");
            }
        }
        else
        {
            result_text = RTL.GetText(text, numberFormat, isLtrText, wordWrapBias);
        }
        #else
        result_text = text;
        #endif
        return result_text;
    }
}

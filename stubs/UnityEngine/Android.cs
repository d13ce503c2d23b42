// A stand-in for the Unity engine (not Unity's code): the bridge to Java. The activity behind it is an
// ad service that is not here: each call only prints, no ad is shown, and no watched video is ever
// reported back. Only a test may play the activity's answer.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}

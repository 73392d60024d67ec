// Stand-in for the Unity engine's AndroidJavaObject (a Java object of an Android plug-in: each call is printed) and
// WWW (only used as a type).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
            System.Console.WriteLine("android: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            System.Console.WriteLine("android: " + m_className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class WWW
    {
    }
}

/*
 * Calls static methods of one Java class, named at construction, creating and disposing a Java
 * class handle on every call; one method ignores results and the other returns an int.
 */
using UnityEngine;

public class CSharpCallJavaBridge
{
    public CSharpCallJavaBridge(string javaClassName)
    {
        javaClassNameStr = javaClassName;
    }

    /// <summary>
    /// 调用Java函数 没有返回值
    /// </summary>
    /// <param name="apiName"></param>
    /// <param name="args"></param>
    public void CallMethodReturnVoid(string apiName, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(javaClassNameStr))
        {
            jc.CallStatic(apiName, args);
        }
    }

    /// <summary>
    /// //调用Java函数  返回值
    /// </summary>
    /// <param name="apiName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public int CallMethodReturnInt(string apiName, params object[] args)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(javaClassNameStr))
            {
                return jc.CallStatic<int>(apiName, args);
            }
        }
        catch (UnityException)
        {
            // A UnityException during the call returns 0 instead of propagating, so a 0 result may
            // also mean the call failed.
            return 0;
        }

    }

    private string javaClassNameStr;
}

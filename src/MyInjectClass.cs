using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;


public class MyInjectClass
{
    private static Boolean console_out = true;

    public static void callJavaMethod(String className, String funcionName, object[] args)
    {
        AndroidJavaClass cls = new AndroidJavaClass(className);
        cls.CallStatic(funcionName, args);
    }

    public static void callUnityProxyExit()
    {
        callJavaMethod("net.android.unity.UnityProxy", "exit", new object[] { (new AndroidJavaClass("com.unity3d.player.UnityPlayer")).GetStatic<AndroidJavaObject>("currentActivity") });
    }

    public static void callJavaAds(String adsFuncionName)
    {
        AndroidJavaClass cls_proxy = new AndroidJavaClass("net.android.unity.UnityProxy");
        cls_proxy.CallStatic(adsFuncionName, new object[] { });
    }

    /**
     * 调试信息
     * */
    public static void debugSrackInfo()
    {
        if (!console_out)
            return;
        StackTrace trace = new StackTrace();
        String stackStr = trace.ToString();
        UnityEngine.Debug.Log("Stack Info:" + stackStr);
    }

    /**
     * 隐藏指定对象的子对象
     */
    public static void hideChilden(MonoBehaviour monoBehaviourObj, String[] arrHideChildName)
    {
        List<String> hideChildenNameList = new List<String>(arrHideChildName);
        Transform[] transformsChilden = monoBehaviourObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (hideChildenNameList.Contains(t_child.name))
            {
                t_child.gameObject.SetActive(false);
            }
        }
    }

    public static void hideChilden(GameObject gameObj, String[] arrHideChildName)
    {
        List<String> hideChildenNameList = new List<String>(arrHideChildName);
        Transform[] transformsChilden = gameObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (hideChildenNameList.Contains(t_child.name))
            {
                t_child.gameObject.SetActive(false);
            }
        }
    }

    public static void setChildenText(MonoBehaviour monoBehaviourObj, Dictionary<String, String> childDic)
    {
        Transform[] transformsChilden = monoBehaviourObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (childDic.ContainsKey(t_child.name))
            {
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t)
                    t.text = childDic[t_child.name];
            }
            else
            {
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t && childDic.ContainsKey(t.text))
                {
                    t.text = childDic[t.text];
                }
            }
        }
    }

    public static void setChildenText(GameObject gameObj, Dictionary<String, String> childDic)
    {
        Transform[] transformsChilden = gameObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (childDic.ContainsKey(t_child.name))
            {
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t)
                    t.text = childDic[t_child.name];
            }
            else
            {
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t && childDic.ContainsKey(t.text))
                {
                    t.text = childDic[t.text];
                }
            }
        }
    }

    

    /**
     * 隐藏指定对象的父对象的子对象
     */
    public static void hideChilden(MonoBehaviour monoBehaviourObj, String parentName, String[] arrHideChildName)
    {
        List<String> hideChildenNameList = new List<String>(arrHideChildName);
        Transform[] transformsParent = monoBehaviourObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            if (t_parent.name.Equals(parentName))
            {
                Transform[] transformsChilden = t_parent.GetComponentsInChildren<Transform>();
                foreach (Transform t_child in transformsChilden)
                {
                    if (hideChildenNameList.Contains(t_child.name))
                    {
                        t_child.gameObject.SetActive(false);
                    }
                }
                break;
            }
        }
    }

    /**
     * 隐藏指定对象的祖先对象
     */
    public static void hideParent(MonoBehaviour monoBehaviourObj, String[] arrHideParentName)
    {
        List<String> hideParentNameList = new List<String>(arrHideParentName);
        Transform[] transformsParent = monoBehaviourObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            if (hideParentNameList.Contains(t_parent.name))
            {
                t_parent.gameObject.SetActive(false);
            }
        }
    }

    public static void hideParent(GameObject gameObj, String[] arrHideParentName)
    {
        List<String> hideParentNameList = new List<String>(arrHideParentName);
        Transform[] transformsParent = gameObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            if (hideParentNameList.Contains(t_parent.name))
            {
                t_parent.gameObject.SetActive(false);
            }
        }
    }

    public static void setChildenText(MonoBehaviour monoBehaviourObj, String parentName, Dictionary<String, String> childDic)
    {
        Transform[] transformsParent = monoBehaviourObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            if (t_parent.name.Equals(parentName))
            {
                Transform[] transformsChilden = monoBehaviourObj.GetComponentsInChildren<Transform>();
                foreach (Transform t_child in transformsChilden)
                {
                    if (childDic.ContainsKey(t_child.name))
                    {
                        Text t = t_child.GetComponentInChildren<Text>();
                        if (null != t)
                            t.text = childDic[t_child.name];
                    }
                }
                break;
            }
        }
    }

    public static void debugInfo(String str)
    {
        if (!console_out)
            return;
        UnityEngine.Debug.Log(str);
    }

    public static void debugParentInfo(String className, MonoBehaviour monoBehaviourObj, String parentName)
    {
        if (!console_out)
            return;

        Transform[] transformsParent = monoBehaviourObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            if (t_parent.name.Equals(parentName))
            {
                UnityEngine.Debug.Log(className + ": parent name:" + t_parent.name);
                Transform[] transformsChilden = t_parent.GetComponentsInChildren<Transform>();
                foreach (Transform t_child in transformsChilden)
                {
                    string str = " -------> child name:" + t_child.name;
                    Text t = t_child.GetComponentInChildren<Text>();
                    if (null != t && t.text != null)
                    {
                        str += " text:" + t.text;
                    }
                    UnityEngine.Debug.Log(str);
                }
                break;
            }
        }
    }



    public static void debugAllParentInfo(String className, MonoBehaviour monoBehaviourObj)
    {
        if (!console_out)
            return;

        Transform[] transformsParent = monoBehaviourObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            UnityEngine.Debug.Log(className + ": parent name:" + t_parent.name);
            Transform[] transformsChilden = t_parent.GetComponentsInChildren<Transform>();
            foreach (Transform t_child in transformsChilden)
            {
                string str = " -------> child name:" + t_child.name;
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t && t.text != null)
                {
                    str += " text:" + t.text;
                }
                UnityEngine.Debug.Log(str);
            }
        }
    }

    
    /**
     * 隐藏不需要的UI按钮
     */
    public static void hideButton(List<Button> btnList, String[] arrHideBtnName)
    {
        List<String> BtnNameList = new List<String>(arrHideBtnName);
        
        for (int i = 0; i < btnList.Count; i++)
        {
            Button btn = btnList[i];
            if (null != btn && BtnNameList.Contains(btn.name))
            {
                btn.gameObject.SetActive(false);
            }
        }
    }

    public static void debugAllParentInfo(String className, GameObject gameObj)
    {
        if (!console_out)
            return;

        Transform[] transformsParent = gameObj.GetComponentsInParent<Transform>();
        foreach (Transform t_parent in transformsParent)
        {
            UnityEngine.Debug.Log(className + ": parent name:" + t_parent.name);
            Transform[] transformsChilden = t_parent.GetComponentsInChildren<Transform>();
            foreach (Transform t_child in transformsChilden)
            {
                string str = " -------> child name:" + t_child.name;
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t && t.text != null)
                {
                    str += " text:" + t.text;
                }
                UnityEngine.Debug.Log(str);
            }
        }
    }

    public static void debugChildrenInfo(String className, MonoBehaviour monoBehaviourObj)
    {
        if (!console_out)
            return;

        UnityEngine.Debug.Log(className + ":");
        Transform[] transformsChilden = monoBehaviourObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            string str = " -------> child name:" + t_child.name;
            Text t = t_child.GetComponentInChildren<Text>();
            if (null != t && t.text != null)
            {
                str += " text:" + t.text;
            }
            UnityEngine.Debug.Log(str);
        }
    }
    public static void debugChildrenInfo(String className, GameObject gameObj)
    {
        if (!console_out)
            return;

        UnityEngine.Debug.Log(className + ":");
        Transform[] transformsChilden = gameObj.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            string str = " -------> child name:" + t_child.name + "  child tag:" + t_child.tag;
            Text t = t_child.GetComponentInChildren<Text>();
            if (null != t && t.text != null)
            {
                str += " text:" + t.text;
            }
            else
            {
                str += " type:" + t_child.GetType().ToString();
            }
            UnityEngine.Debug.Log(str);

        }
    }


    public static void deepDebugParentInfo(String className, GameObject gameObj, int parentMaxDepth=1)
    {
        if (!console_out)
            return;

        if (parentMaxDepth < 0)
        {
            Transform[] transformsParent = gameObj.GetComponentsInParent<Transform>();
            foreach (Transform t_parent in transformsParent)
            {
                deepDebugChildrenInfo(className,t_parent.gameObject);
            }
        }
        else
        {
            GameObject parentObj = gameObj;
            for (int seq = 0 ; seq < parentMaxDepth; seq++)
            {
                if (null == parentObj.transform.parent)
                {
                    UnityEngine.Debug.Log(className + ":realParentDepth = " + seq);
                    break;
                }
                else
                {
                    parentObj = parentObj.transform.parent.gameObject;
                }
            }
            deepDebugChildrenInfo(className, parentObj);
        }
    }


    public static void deepDebugChildrenInfo(String className, GameObject parentGameObject)
    {
        if (!console_out)
            return;

        string currentName = parentGameObject.name;
        UnityEngine.Debug.Log(className + "---> currentName:" + currentName);

        Transform[] transformsChilden = parentGameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (!t_child.name.Equals(currentName))
            {
                string str = className+ " ---> childName:" + t_child.name + "  childTag:" + t_child.tag;
                Text t = t_child.GetComponentInChildren<Text>();
                if (null != t && t.text != null)
                {
                    str += "  text:" + t.text;
                }
                else
                {
                    str += "  type:" + t_child.GetType().ToString();
                }
                UnityEngine.Debug.Log(str);

                if (t_child.childCount > 0)
                {
                    deepDebugChildrenInfo(className+"->" + currentName, t_child.gameObject);
                }
            }
        }
    }

    public static void deepHideChildenInfo(String className, GameObject parentGameObject, Dictionary<String,String> cpDic)
    {
        if (!console_out)
            return;

        string currentName = parentGameObject.name;

        bool isCurrentInDic = cpDic.ContainsValue(currentName);

        Transform[] transformsChilden = parentGameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t_child in transformsChilden)
        {
            if (!t_child.name.Equals(currentName))
            {
                if (isCurrentInDic && cpDic.ContainsKey(t_child.name) && currentName.Equals(cpDic[t_child.name]))
                {
                    t_child.gameObject.SetActive(false);
                }

                if (t_child.childCount > 0 && cpDic.ContainsValue(t_child.name))
                {
                    deepHideChildenInfo(className + "->" + currentName, t_child.gameObject, cpDic);
                }
            }
        }
    }

    /// <summary>
    /// 此处处理的是parent与child名称相同的情况，注意是parent在Dictionary中的情况
    /// </summary>
    public static void deepHideParentInfo(String className, GameObject gameObj, Dictionary<String, String> cpDic, int parentMaxDepth = 1)
    {
        if (!console_out)
            return;

        if (parentMaxDepth < 0)
        {
            Transform[] transformsParent = gameObj.GetComponentsInParent<Transform>();
            foreach (Transform t_parent in transformsParent)
            {
                deepHideChildenInfo(className, t_parent.gameObject,cpDic);
            }
        }
        else
        {
            GameObject parentObj = gameObj;
            for (int seq = 0; seq < parentMaxDepth; seq++)
            {
                if (null == parentObj.transform.parent)
                {
                    UnityEngine.Debug.Log(className + ":realParentDepth = " + seq);
                    break;
                }
                else
                {
                    parentObj = parentObj.transform.parent.gameObject;
                }
            }
            deepHideChildenInfo(className, parentObj,cpDic);
        }
    }

}

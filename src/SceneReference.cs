/*
 * Serializable record of a scene's name, path and build index, which other code can read but only
 * the struct can set.
 */
using System;
using UnityEngine;

[Serializable]
public struct SceneReference
{
    public string      name      { get { return m_Name; } private set { m_Name = value; } }
    public string      path      { get { return m_Path; } private set { m_Path = value; } }
    public int         buildIndex{ get { return m_BuildIndex; } private set { m_BuildIndex = value; } }
    /// <summary>
    /// A negative index means the scene is not in the build. A default struct has index 0, so it
    /// reads as in the build.
    /// </summary>
    public bool        isInBuild { get { return buildIndex >= 0; } }
    
    [SerializeField]
    private string m_Name;
    [SerializeField]
    private string m_Path;
    [SerializeField]
    private int m_BuildIndex;
}

using System;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public abstract class SimpleMenu<T> : MonoBehaviour where T : SimpleMenu<T>
{
    private static T current;
    public static T Current
    {
        get
        {
            if (current == null)
            {
                var goName = string.Format("[==={0}===]", typeof(T).ToString());
                var go = new GameObject(goName);
                current = go.AddComponent<T>();
                var menu = FindObjectOfType<MainMenu>();
                current.transform.parent = menu.panelBody;
                current.resource = UIResourceManager.Instance.Load<T>();
                current.resource.transform.parent = current.transform;
            }
            return current;
        }
    }

#if UNITY_EDITOR
    [NonSerialized]
    public Animator animator;
#else
    private Animator animator;
#endif
    public bool IsOpen
    {
        set
        {
            animator.SetBool("isOpen", value);
        }

        get
        {
            return animator.GetBool("isOpen");
        }
    }

    public static void Show()
    {
        Current.transform.SetAsFirstSibling();
        Current.animator.Play("open");
    }
    public static void Hide()
    {
        Current.transform.SetAsFirstSibling();
        Current.animator.Play("close");
    }

    private GameObject resource;

    // Use this for initialization
    public void Awake()
    {
        animator = GetComponent<Animator>();
        current = this as T;
    }
}

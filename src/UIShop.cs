/*
 * Opens and closes a shop panel. In Play state, Show sets GameManager's uiCtrl.isInShop and Hide
 * clears it. Hide destroys the object, and OnDestroy then clears the static instance.
 */
using UnityEngine;

public class UIShop : MonoBehaviour
{
    public static UIShop instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void Show()
    {
        if (GameState.state == GameState.State.Play)
        {
            GameManager.instance.uiCtrl.isInShop = true;
        }

        gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;

    }
    public void Hide()
    {
        if (GameState.state == GameState.State.Play)
        {
            GameManager.instance.uiCtrl.isInShop = false;
        }

        gameObject.SetActiveRecursively(false);
        Destroy(gameObject);
    }
}

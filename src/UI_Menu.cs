using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu handler whose methods do nothing yet.
/// </summary>
public class UI_Menu : MonoBehaviour 
{
    public UI_Menu() { }

    void Start()
    {
        
    }

    private void InitMenu()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClick(Object go)
    {
        
    }
}

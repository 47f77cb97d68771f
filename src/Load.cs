/*
 * One second after starting, loads the "Game" scene asynchronously.
 */
using UnityEngine;

public class Load : MonoBehaviour
{
    void Start()
    {
        Invoke("OnNextLevel",1);    
    }
    void OnNextLevel()
    {
        Application.LoadLevelAsync("Game");
    }
}

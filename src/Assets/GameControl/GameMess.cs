/*
 * An empty MonoBehaviour component whose constructor does nothing.
 */
using UnityEngine;

public class GameMess : MonoBehaviour
{
    public GameMess()
    {
       
      
    }
  
}

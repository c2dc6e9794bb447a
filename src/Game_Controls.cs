/*
 * Holds shared references to the input and UI controllers.
 */
using UnityEngine;

public class Game_Controls : Singleton<Game_Controls>
{
    public InputControl ref_input_Controller;
    public UI_Controller ref_UI_Controller;

    void Start () {

    }

    void Update () {

    }
}

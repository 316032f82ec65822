/*
 * Forwards pickups entering this trigger to the TearmarineScore on the canvas: "Tearmarine" calls
 * Tearmarine, "Arcmarine" calls Arcmarine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TearmarineCount : MonoBehaviour
{
    public Canvas canvas;  //キャンバスオブジェクト

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Tearmarine"))
        { //衝突したオブジェクトのタグが"Tearmarine"だったら

            canvas.GetComponent<TearmarineScore>().Tearmarine();
        }

        if (collider.gameObject.CompareTag("Arcmarine"))
        { //衝突したオブジェクトのタグが"Arcmarine"だったら

            canvas.GetComponent<TearmarineScore>().Arcmarine();
        }

    }
}

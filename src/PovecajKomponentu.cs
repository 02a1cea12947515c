/*
 * When a collider leaves this object's trigger, the leaving object is put down. The Puzzle
 * component on empty_LevelControl has its take flag cleared and supplies the piece's x and y
 * scale. The piece is then pushed 100 units along z, shifted if it sits past the screen's left
 * edge, stripped of its Rigidbody and counted as a move.
 */
using UnityEngine;

public class PovecajKomponentu : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {


    }



    // Update is called once per frame
    void Update()
    {



    }

    void OnTriggerEnter(Collider other)
    {



    }

    void OnTriggerExit(Collider other)
    {
        Debug.Log("Exit " + other.transform.name);
        Debug.Log("Take OK!");
       
        GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().take = false;

        other.transform.localScale = new Vector3(GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().Sx,
                            GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().Sy,
                            other.transform.localScale.z);

        //spustamo kocku po z-u
        other.transform.position = new Vector3(other.transform.position.x,
                            other.transform.position.y,
                            other.transform.position.z + 100);

        //along x
        if (Camera.main.ViewportToWorldPoint(Vector3.zero).x + other.transform.GetComponent<Renderer>().bounds.size.x / 2 > other.transform.position.x)
        {//then correct the x position so it is fully on screen
            // Example: left edge at world x -5 and a piece 2 wide at x -4.5 gives -5 + 1 > -4.5,
            // so the piece moves by half its width and half its height.
            other.transform.Translate(other.transform.GetComponent<Renderer>().bounds.size.x / 2,
                                    other.transform.GetComponent<Renderer>().bounds.size.y / 2,
                                    0);
        }


        Destroy(other.GetComponent<Rigidbody>());


        if (!Puzzle.madeMove)
        {
            Puzzle.madeMove = true;
        }


    }



}

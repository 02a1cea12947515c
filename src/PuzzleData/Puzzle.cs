using UnityEngine;

namespace PuzzleData {
/// <summary>
/// Edge shape of a puzzle piece side.
/// </summary>
public enum Strana{
	ispupcenje,
	udubljenje,
	ravno
}
/// <summary>
/// Piece orientation in quarter turns.
/// </summary>
public enum Rotacija{
	r0,
	r90,
	r180,
	r270
};

}

//pripada "empty_LevelControl" u sceni igre
public class Puzzle : MonoBehaviour
{
	public bool take;
	//velicina komadica kad miruje, podesena na objektu scene
	public float Sx, Sy;
	public static bool madeMove;
}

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

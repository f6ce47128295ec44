// Holds the choices that the selection screens make, for the scenes that follow them.
public class GameManager {

	public static readonly GameManager Instance = new GameManager ();

	// The pottery path chosen: 1, 2 or 3.
	public int Scene;

	// The jewellery chosen (1 or 2), the bracelet or the necklace (1 or 2, 0 for none), and the index of its
	// material among the gold and silver stands.
	public int selected_jewlery;
	public int selected_braslet;
	public int selected_neclus;
	public int store_material;
}

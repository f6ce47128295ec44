// Holds the choices that the selection screens make, for the scenes that follow them.
public class GameManager {

	public static readonly GameManager Instance = new GameManager ();

	// The pottery path chosen: 1, 2 or 3.
	public int Scene;

	// The jewellery chosen: 1 a bracelet, 2 a necklace; which one of each; 0 gold or 1 silver.
	public int selected_jewlery;
	public int selected_braslet;
	public int selected_neclus;
	public int store_material;
}

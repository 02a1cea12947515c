//Podesavanja animacija stranice galerije
public class AnimationSettings
{
	public static bool pocniAnimacijuNaDole, pocniAnimacijuNaGore, pocniAnimacijuNaDoleObrnuto;
}

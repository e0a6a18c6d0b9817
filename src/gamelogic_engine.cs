/// <summary>
/// Holds three static flags and a counter as shared global state.
/// </summary>
public class gamelogic_engine {

	public static bool is_show_prompt = false;
	public static bool is_active_menu = false;
	public static int show_fulladscounter = 0;
}

public static partial class Scenes
{
	static void Eggs() {}
	static void Row() {}
	static void Choice() {}
	static void Answers() {}
}

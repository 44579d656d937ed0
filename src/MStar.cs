/// <summary>
/// A star: lit while enabled, dimmed to half alpha while disabled.
/// </summary>
public class MStar : MSprite {

	void OnEnable() {
		alpha = 1f;
	}

	void OnDisable() {
		alpha = 0.5f;
	}
}

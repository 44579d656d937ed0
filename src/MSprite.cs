/// <summary>
/// A GUI element drawn by a SpriteRenderer.
/// </summary>
public class MSprite : MUIComponent {
}

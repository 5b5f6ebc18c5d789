/// <summary>
/// The stages a cooking station moves through: off, cooking, done.
/// </summary>
public enum CookingState {
  OFF,
  COOKING,
  DONE,
}

/// <summary>
/// The save that SaveManager holds; SaveHelper writes it to XML and reads it back.
/// </summary>
public class SaveState
{
}

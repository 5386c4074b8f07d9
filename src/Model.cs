/// <summary>
/// Base of the screens' data models.
/// </summary>
public class Model
{
}

/// <summary>
/// An empty model type with no state and an empty constructor.
/// </summary>
public class HeroTrainModel:Model
{
	public HeroTrainModel()
	{

	}
}

/// <summary>
/// Abstract generic property that returns a value of type T, while SetValue always takes a float
/// whatever T is.
/// </summary>
public abstract class OutfitProperty<T>
{
    public abstract T GetValue();
    public abstract void SetValue(float value);
    public abstract string GetPropertyName();
}

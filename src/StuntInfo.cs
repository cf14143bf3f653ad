/// <summary>
/// Not Serializable, so Unity does not save these fields.
/// </summary>
public class StuntInfo
{
    public string keyName; //идентификатор стана
    public string userStuntName; //название для пользователя
    public string description; //описание стана
    public int price; //цена стана
    public StuntPurchaseState purchaseState; //Состояния покупки стана
}

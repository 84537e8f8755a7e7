/// <summary>
/// Sale gift message payload holding the gift id, price and amount as integers.
/// </summary>
public struct doinjSaleGiftStruct
{
    public int giftid;

    public int price;

    public int amount;
}

/*
 * Holds a name and a price, and orders apples by ascending price, so a sorted list puts the
 * cheapest first.
 */
using UnityEngine;

public class Apple : System.IComparable<Apple>
{
    public string Name;
    public int price;
    public Apple(string namae_new, int new_price)
    {
        Name = namae_new;
        price = new_price;
    }


    //     accending order -> use this function
    public int CompareTo(Apple other)
        {
        if (other == null)
        {
            return 1;
        }
        // A null other sorts before this apple; with prices 5 and 8 the result is -3, so this
        // apple comes first.
        return this.price - other.price;
    }
}

/*
 * Serializable container that holds the car price entries as a public array for other code to
 * read.
 */
using System;

[Serializable]
public class CarsQuery
{
    public CarPrice[] carPrices;

    private void AddRequierement(string coma_separated_string, CarPrice carPrice, CarPricesIF carPriceIF) { }

    public CarID[] GetCarPricesIDs() { return null; }

    public int[] GetIDs_Int() { return null; }
}

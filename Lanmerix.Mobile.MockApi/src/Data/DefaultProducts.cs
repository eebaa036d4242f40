/*
 * Provides a product list with one entry whose Id "1" is the one the other fixtures use.
 */
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultProducts : List<Product>
{
    public DefaultProducts()
        : base()
    {
        Add(new Product { Brand = "Lanmerix", Id = "1" });
    }
}

/*
 * Tests PhotoService's product list, photo bytes read from disk, photos served from the shared
 * cache, and the error for an unknown id.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using ProductServices;
using Xunit;

public class PhotoServiceTests
{
    [Fact]
    public void GetProductsListsTheShippedProducts()
    {
        var products = new PhotoService().GetProducts();
        Assert.Equal(new[] { 1, 2 }, products.Select(p => p.ProductId));
        Assert.Equal(new[] { "Mountain Bike", "Helmet" }, products.Select(p => p.Name));
        Assert.Equal(new[] { 499.99m, 34.50m }, products.Select(p => p.ListPrice));
    }

    [Fact]
    public void GetPhotoReturnsTheProductsImageFile()
    {
        Assert.Equal(File.ReadAllBytes("Images/helmet.png"), new PhotoService().GetPhoto(2));
    }

    [Fact]
    public void GetPhotoReturnsACachedPhotoWithoutReadingTheFile()
    {
        var cached = new byte[] { 7 };
        // The cache manager is one static instance, so this entry stays for later tests in the
        // same process; the key is the product id as text.
        CacheFactory.GetCacheManager().Add("1", cached);
        Assert.Same(cached, new PhotoService().GetPhoto(1));
    }

    [Fact]
    public void GetPhotoOfAnUnknownProductThrows()
    {
        Assert.Throws<InvalidOperationException>(() => new PhotoService().GetPhoto(99));
    }
}

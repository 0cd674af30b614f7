/*
 * Serves product data over WCF from the XML file named by the XmlSourcePath app setting, reloading
 * it on every call. GetProducts maps each Product element to a data contract. GetPhoto looks up
 * one product's image file under the ImagesPath setting and returns its bytes, caching them by
 * product id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace ProductServices
{
    // Define a service contract.
    [ServiceContract]
    public interface IPhotoService
    {
        [OperationContract]
        List<Product> GetProducts();

        [OperationContract]
        byte[] GetPhoto(int productId);

    }

    [DataContract]
    public class Product
    {
        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Decimal ListPrice { get; set; }
    }
    
    // Service class that implements the service contract.
    public class PhotoService : IPhotoService
    {       
        public List<Product> GetProducts()
        {
            var xDoc = XDocument.Load(ConfigurationManager.AppSettings["XmlSourcePath"]);
            List<Product> products =
                (from p in xDoc.Element("Products").Elements("Product")
                 select new Product { ProductId = Convert.ToInt32(p.Element("Id").Value),
                                        Name = p.Element("Name").Value,
                 ListPrice= Convert.ToDecimal(p.Element("ListPrice").Value) }).ToList();

           return products;
        }

        public byte[] GetPhoto(int productId)
        {
            var xDoc = XDocument.Load(ConfigurationManager.AppSettings["XmlSourcePath"]);
            // Ids are compared as text, so "07" in the XML does not match 7. Single throws unless
            // exactly one product matches.
            string fileName = (from p in xDoc.Element("Products").Elements("Product")
                               where p.Element("Id").Value == productId.ToString()
                               select p.Element("ImageFileName").Value).Single();
            string filePath = Path.Combine(ConfigurationManager.AppSettings["ImagesPath"],
                               fileName);
            byte[] bytes = null;

            ICacheManager cacheManager = CacheFactory.GetCacheManager();
           
            // The key is the id as text, so product 5 uses "5". On a miss the file is read and
            // added, and while that entry stays cached, later changes to the image file are not
            // returned.
            if (cacheManager[productId.ToString()] == null)
            {
                bytes = File.ReadAllBytes(filePath);
                cacheManager.Add(productId.ToString(), bytes);
            }
            else
                bytes = (byte[])cacheManager[productId.ToString()];

            return bytes;

        }

    }

}

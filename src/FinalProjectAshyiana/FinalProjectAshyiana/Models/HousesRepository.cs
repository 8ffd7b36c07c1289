/*
 * Reads house listings for the controllers, with each method opening and disposing its own
 * WebDataEntities3 context. Search goes through the matching Location rows to their houses.
 * Specifications copies one house's detail fields, and SearchAccordingToPrice returns every house
 * at or below a price.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
namespace FinalProjectAshyiana.Models
{
    public interface IHouses
    {
        List<House> Search(House h);
        House Specifications(int id);
        List<House> SearchAccordingToPrice(int price);
    }
    public class HousesRepository:IHouses
    {
        public List<House> Search(House h)
        {
            using (WebDataEntities3 ob = new WebDataEntities3())
            {
                List<House> list = new List<House>();
                // If no Location row has this name the result is empty, even when houses carry
                // that name; if two Location rows share the name, each house is added twice.
                var loc = ob.Locations.Where(x => x.LocationName.Equals(h.LocationName));
                foreach (var y in loc)
                {
                    var res = ob.Houses.Where(z => z.LocationName == y.LocationName);
                       
                    foreach (var result in res)
                    {
                        list.Add(result);
                    }

                }
                return list;
            }

        }

        public House Specifications(int id) {
            using (WebDataEntities3 obj = new WebDataEntities3())
            {
            // An unknown id returns this empty House with Id 0.
            House h = new House();
            var res = obj.Houses.Where(x => x.Id == id);
                 foreach(var result in res)
                 {
                     // Address, price, contact details and ImagePath are not copied, so they stay
                     // null on the result.
                     h.Id = result.Id;
                     h.Iimage1 = result.Iimage1;
                     h.Iimage2 = result.Iimage2;
                     h.Iimage3 = result.Iimage3;
                     h.Kitchen = result.Kitchen;
                     h.Lawn = result.Lawn;
                     h.LocationName = result.LocationName;
                     h.Parking = result.Parking;
                     h.Storeys = result.Storeys;
                     h.Washrooms = result.Washrooms;
                     h.Drawing_Room = result.Drawing_Room;
                     h.Dinning_Room = result.Dinning_Room;
                     h.BedRooms = result.BedRooms;
                    
                 }
            return h;
            }
        }

        public List<House> SearchAccordingToPrice(int price)
        {
            using (WebDataEntities3 ob = new WebDataEntities3())
            {


                // ToList runs the query before the context is disposed.
                var res = ob.Houses.Where(x => x.Price <= price).ToList();
                return res;

            }

        }
    }
}

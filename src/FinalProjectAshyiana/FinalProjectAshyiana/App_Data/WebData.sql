CREATE TABLE Admins (Id integer PRIMARY KEY, Name_ text, Password text);
CREATE TABLE Users (Id integer PRIMARY KEY, Name text, Password text, Email_Address text);
CREATE TABLE Locations (Id integer PRIMARY KEY, LocationName text);
CREATE TABLE Houses (Id integer PRIMARY KEY, Address text, Price integer, OwnerContactNo text, EmailAdress text,
  LocationName text, ImagePath text, BedRooms integer, Washrooms integer, Storeys integer, Kitchen integer,
  Dinning_Room text, Parking text, Lawn text, Drawing_Room text, Iimage1 text, Iimage2 text, Iimage3 text,
  Location_Id integer REFERENCES Locations (Id));

-- The agency database: every table and column that the layouts' SQL names.
-- MariaDB must run with lower_case_table_names=1: the layouts name tables in mixed case.
CREATE DATABASE IF NOT EXISTS agency;
USE agency;

CREATE TABLE IF NOT EXISTS countries (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    Description TEXT NOT NULL
);

CREATE TABLE IF NOT EXISTS destinations (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    countryId INT NOT NULL,
    Name VARCHAR(100) NOT NULL,
    Description TEXT NOT NULL,
    Recommended TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS restaurants (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    destinationId INT NOT NULL,
    Name VARCHAR(100) NOT NULL,
    Description TEXT NOT NULL,
    Street VARCHAR(100) NOT NULL,
    StreetNumber VARCHAR(20) NOT NULL,
    Postcode INT NOT NULL,
    Latitude DOUBLE NOT NULL,
    Longtitude DOUBLE NOT NULL,
    imageURL VARCHAR(255),
    Recommended TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS poitypes (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL
);

-- Nothing in the program adds POI types.
INSERT IGNORE INTO poitypes (Id, Name) VALUES (1, 'Museum'), (2, 'Monument'), (3, 'Park'), (4, 'Viewpoint');

CREATE TABLE IF NOT EXISTS POI (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    destinationId INT NOT NULL,
    typeId INT NOT NULL,
    Name VARCHAR(100) NOT NULL,
    Description TEXT NOT NULL,
    Street VARCHAR(100) NOT NULL,
    StreetNumber VARCHAR(20) NOT NULL,
    Postcode INT NOT NULL,
    Latitude DOUBLE NOT NULL,
    Longtitude DOUBLE NOT NULL
);

CREATE TABLE IF NOT EXISTS OurStores (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    StreetName VARCHAR(100) NOT NULL,
    StreetNumber INT NOT NULL,
    City VARCHAR(100) NOT NULL
);

-- Offers that GetAllByDestinationID counts beside restaurants.
CREATE TABLE IF NOT EXISTS entertainment (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    destinationId INT NOT NULL
);

CREATE TABLE IF NOT EXISTS properties (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    destinationId INT NOT NULL
);

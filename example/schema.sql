-- The example's database: observations (the main table) in projects, each with its identifications.
-- Loaded into an empty database by stubs/start.sh (and by the tests into their own database).

CREATE TABLE project (
    id serial PRIMARY KEY,
    name text NOT NULL
);

CREATE TABLE observation (
    id serial PRIMARY KEY,
    project_id integer REFERENCES project (id),
    taxon text,
    individuals integer,
    observed_on date,
    locality text,
    longitude double precision,  -- WGS84
    latitude double precision,   -- WGS84
    tk25 text,                   -- TK25 sheet: row and column of the 10' x 6' grid
    quadrant text,               -- quadrant of the TK25 sheet: 1 NW, 2 NE, 3 SW, 4 SE
    country text,
    country_uri text,
    image text                   -- path of a picture, relative to the example's start folder
);

CREATE TABLE identification (
    id serial PRIMARY KEY,
    observation_id integer NOT NULL REFERENCES observation (id) ON DELETE CASCADE,
    identified_by text,
    remark text
);

INSERT INTO project (name) VALUES ('Urban trees'), ('Wild orchids');

INSERT INTO observation (project_id, taxon, individuals, observed_on, locality, longitude, latitude, tk25, quadrant, country, country_uri, image) VALUES
(1, 'Quercus robur', 3, '2023-05-02', 'Berlin, Brandenburger Tor', 13.3777, 52.5163, '3446', '3', 'Germany', 'http://terminologies.gfbio.org/terms/ISOCOUNTRIES/DE', 'example/images/oak.png'),
(1, 'Tilia cordata', 5, '2023-05-04', 'Potsdam, Park Sanssouci', 13.0385, 52.4042, '3544', '3', 'Germany', 'http://terminologies.gfbio.org/terms/ISOCOUNTRIES/DE', NULL),
(1, 'Platanus x hispanica', 2, '2023-06-11', 'München, Marienplatz', 11.5755, 48.1374, '7835', '3', 'Germany', NULL, NULL),
(1, 'Acer platanoides', 7, '2023-06-12', 'Hamburg, Rathaus', 9.9920, 53.5503, '2425', '2', 'Germany', NULL, NULL),
(1, 'Fagus sylvatica', 12, '2023-07-01', 'Göttingen, Stadtwald', 9.9588, 51.5413, '4425', '4', 'Germany', NULL, 'example/images/oak.png'),
(1, 'Quercus petraea', 1, '2023-07-03', 'Köln, Dom', 6.9583, 50.9413, '5007', '4', 'Germany', NULL, NULL),
(2, 'Orchis militaris', 14, '2023-05-20', 'Frankfurt am Main, Römer', 8.6821, 50.1106, '5818', '3', 'Germany', NULL, 'example/images/orchid.png'),
(2, 'Ophrys apifera', 4, '2023-06-02', 'Bonn, Rheinaue', 7.1466, 50.7163, '5208', '4', 'Germany', NULL, 'example/images/orchid.png'),
(2, 'Cypripedium calceolus', 2, '2023-05-28', 'Freiburg im Breisgau, Münster', 7.8530, 47.9953, '8013', '1', 'Germany', NULL, NULL),
(2, 'Dactylorhiza majalis', 9, '2023-06-08', 'Leipzig, Markt', 12.3731, 51.3397, '4640', '3', 'Germany', NULL, NULL),
(2, 'Epipactis palustris', 6, '2023-07-15', 'Rostock, Warnemünde', 12.0840, 54.1767, '1838', '2', 'Germany', NULL, NULL),
(NULL, 'Carabus auratus', 1, '2023-08-01', 'Dresden, Frauenkirche', 13.7415, 51.0519, '4948', '1', 'Germany', NULL, 'example/images/beetle.png'),
(NULL, 'Lucanus cervus', 1, '2023-08-09', 'Unknown place', NULL, NULL, NULL, NULL, NULL, NULL, NULL);

INSERT INTO identification (observation_id, identified_by, remark) VALUES
(1, 'A. Schmidt', 'leaves and acorns'),
(2, 'A. Schmidt', NULL),
(7, 'B. Weber', 'flowering'),
(8, 'B. Weber', 'confirmed by photo'),
(12, 'C. Fischer', NULL);

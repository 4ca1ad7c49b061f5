-- The game's database, created on first start. Lang: 0 English, 1 Spanish (LanguagesController order).
CREATE TABLE InGameText (Key TEXT, Lang INTEGER, Text TEXT, PRIMARY KEY (Key, Lang));
CREATE TABLE CatText (Key TEXT, Lang INTEGER, Text TEXT, PRIMARY KEY (Key, Lang));
CREATE TABLE ItemText (Key TEXT, Lang INTEGER, Text TEXT, PRIMARY KEY (Key, Lang));
CREATE TABLE Cats (UIIndex INTEGER PRIMARY KEY, Price INTEGER, UnlockLevel INTEGER);
CREATE TABLE Levels (Level INTEGER PRIMARY KEY);
CREATE TABLE Chars (Name TEXT PRIMARY KEY, Cant INTEGER);
CREATE TABLE Requeriments (Level INTEGER, Name TEXT, Cant INTEGER);
CREATE TABLE SpecialEvent (Level INTEGER, Gift INTEGER);

INSERT INTO InGameText VALUES
('status', 0, 'Unlocks at level'), ('status', 1, 'Se desbloquea en el nivel'),
('loyaltyRanking', 0, 'Loyalty ranking'), ('loyaltyRanking', 1, 'Ranking de lealtad'),
('loyaltyClaim', 0, 'Play every day to earn your medals'), ('loyaltyClaim', 1, 'Juega cada día para ganar tus medallas'),
('collect_A', 0, 'Collect the gifts to win 25 coins'), ('collect_A', 1, 'Recoge los regalos para ganar 25 monedas'),
('collect_B', 0, 'Collect the gifts to win 50 coins'), ('collect_B', 1, 'Recoge los regalos para ganar 50 monedas'),
('Full_b', 0, 'Full'), ('Full_b', 1, 'Llenas'),
('ShareC', 0, 'Come and play with my cats'), ('ShareC', 1, 'Ven a jugar con mis gatos');

INSERT INTO CatText VALUES
('1_CatName', 0, 'Mittens'), ('1_CatName', 1, 'Manoplas'),
('2_CatName', 0, 'Shadow'), ('2_CatName', 1, 'Sombra'),
('3_CatName', 0, 'Ginger'), ('3_CatName', 1, 'Canela'),
('1_CatDescription', 0, 'Loves yarn balls.'), ('1_CatDescription', 1, 'Adora los ovillos.'),
('2_CatDescription', 0, 'Sleeps all day.'), ('2_CatDescription', 1, 'Duerme todo el día.'),
('3_CatDescription', 0, 'Hunts everything that moves.'), ('3_CatDescription', 1, 'Caza todo lo que se mueve.');

INSERT INTO ItemText VALUES
('AlbumItemDescription_1', 0, 'An old sock.'), ('AlbumItemDescription_1', 1, 'Un calcetín viejo.'),
('AlbumItemDescription_2', 0, 'A shiny key.'), ('AlbumItemDescription_2', 1, 'Una llave brillante.'),
('AlbumItemDescription_3', 0, 'A golden fish.'), ('AlbumItemDescription_3', 1, 'Un pez dorado.');

INSERT INTO Cats VALUES (1, 50, 1), (2, 80, 3), (3, 120, 5);
INSERT INTO Levels VALUES (1), (2), (3);
INSERT INTO Chars VALUES ('Red', 10), ('Blue', 5), ('Green', 2);
INSERT INTO Requeriments VALUES (1, 'Red', 3), (1, 'Blue', 2), (2, 'Blue', 4), (2, 'Green', 1), (3, 'Green', 5);
INSERT INTO SpecialEvent VALUES (1, 0), (2, 1);

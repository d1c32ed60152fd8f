CREATE TABLE songs (Id INTEGER PRIMARY KEY, Name TEXT, category TEXT, artist TEXT, filePath TEXT);
CREATE TABLE users (Id INTEGER PRIMARY KEY, User_Name TEXT, Password TEXT);

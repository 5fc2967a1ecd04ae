-- The schema of DictionaryG.db and a small seed: thirty English words, the first seven with their
-- word in every language that has a table (Tigrinya's ጽቡቕ stands for both good and nice), and noun
-- and adjective meanings with examples and similar words ("tig,eng,word") for some of them.
-- Made into the database with Debian's sqlite3: sqlite3 DictionaryG.db < DictionaryG.sql
PRAGMA encoding = 'UTF-8';
CREATE TABLE EnglishWords (Id INTEGER PRIMARY KEY, Word TEXT);
CREATE TABLE TigrinyaWords (Id INTEGER PRIMARY KEY, Word TEXT, TigrinyaGrammerType TEXT, TigGeezPronoun TEXT, Example TEXT, EnglishWordId INTEGER);
CREATE TABLE AmharicWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE ArabicWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE FrenchWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE GermanyWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE ItalianWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE SpanishWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE SwahiliWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE SomaliWords (Id INTEGER PRIMARY KEY, Word TEXT, EnglishWordId INTEGER);
CREATE TABLE Nouns (EnglishWordId INTEGER, EnglishWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE Adjectives (EnglishWordId INTEGER, EnglishWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE FrenchNoun (FrenchWordId INTEGER, FrenchWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE FrenchAdjectives (FrenchWordId INTEGER, FrenchWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE GermanNouns (GermanWordId INTEGER, GermanWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE GermanAdjectives (GermanWordId INTEGER, GermanWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE ItalianNouns (ItalianWordId INTEGER, ItalianWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE ItalianAdjectives (ItalianWordId INTEGER, ItalianWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE SpanishNouns (SpanishWordId INTEGER, SpanishWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE SpanishAdjectives (SpanishWordId INTEGER, SpanishWord TEXT, Definition TEXT, Example TEXT, Synonymous TEXT, Phonetic TEXT);
CREATE TABLE Favourites (Id INTEGER PRIMARY KEY AUTOINCREMENT, WordId INTEGER, Word TEXT, EnglishWordId INTEGER, SourceLanguage TEXT, FavoriteButtonColor TEXT, TargetLanguage TEXT, TargetLanguageWord TEXT);
CREATE TABLE Recents (Id INTEGER PRIMARY KEY AUTOINCREMENT, WordId INTEGER, Word TEXT, EnglishWordId INTEGER, SourceLanguage TEXT, FavoriteButtonColor TEXT, TargetLanguage TEXT, TargetLanguageWord TEXT);
-- WordOfTheDayService writes Id as given, which is always 0, so Id is no key here.
CREATE TABLE WordOfTheDays (Id INTEGER, WordId INTEGER, EnglishWordId INTEGER, Date TEXT);
CREATE TABLE Messages (Id INTEGER PRIMARY KEY AUTOINCREMENT, Text TEXT, User TEXT);
CREATE TABLE Payments (Id TEXT PRIMARY KEY, Token TEXT, State TEXT, IsProductPurchased INTEGER, IsSubValid INTEGER, CheckSubStatus INTEGER, SubExpirationDate TEXT);

INSERT INTO EnglishWords (Id, Word) VALUES (1, 'house'), (2, 'water'), (3, 'book'), (4, 'good'), (5, 'sun'), (6, 'peace'), (7, 'nice');
-- More English words, so that many starts each find a word of the day not shown before.
INSERT INTO EnglishWords (Id, Word) VALUES (8, 'tree'), (9, 'river'), (10, 'mountain'), (11, 'bread'), (12, 'friend'), (13, 'family'), (14, 'school'), (15, 'city'), (16, 'road'), (17, 'rain'), (18, 'star'), (19, 'moon'), (20, 'flower'), (21, 'child'), (22, 'teacher'), (23, 'music'), (24, 'language'), (25, 'morning'), (26, 'night'), (27, 'heart'), (28, 'light'), (29, 'story'), (30, 'garden');
INSERT INTO TigrinyaWords (Id, Word, TigrinyaGrammerType, TigGeezPronoun, Example, EnglishWordId) VALUES
  (1, 'ገዛ', 'noun', 'geza', 'እዚ ገዛ ዓቢ እዩ።', 1),
  (2, 'ማይ', 'noun', 'may', 'ማይ ስተ።', 2),
  (3, 'መጽሓፍ', 'noun', 'mets''haf', 'መጽሓፍ ኣንብብ።', 3),
  (4, 'ጽቡቕ', 'adjective', 'ts''ibuq', 'ጽቡቕ ሓሳብ እዩ።', 4),
  (5, 'ጸሓይ', 'noun', 'ts''ehay', 'ጸሓይ ትበርቕ ኣላ።', 5),
  (6, 'ሰላም', 'noun', 'selam', 'ሰላም ንዅሉ።', 6),
  (7, 'ጽቡቕ', 'adjective', 'ts''ibuq', 'ጽቡቕ መዓልቲ።', 7);
INSERT INTO AmharicWords (Id, Word, EnglishWordId) VALUES (1, 'ቤት', 1), (2, 'ውሃ', 2), (3, 'መጽሐፍ', 3), (4, 'ጥሩ', 4), (5, 'ፀሐይ', 5), (6, 'ሰላም', 6), (7, 'ደስ የሚል', 7);
INSERT INTO ArabicWords (Id, Word, EnglishWordId) VALUES (1, 'بيت', 1), (2, 'ماء', 2), (3, 'كتاب', 3), (4, 'جيد', 4), (5, 'شمس', 5), (6, 'سلام', 6), (7, 'لطيف', 7);
INSERT INTO FrenchWords (Id, Word, EnglishWordId) VALUES (1, 'maison', 1), (2, 'eau', 2), (3, 'livre', 3), (4, 'bon', 4), (5, 'soleil', 5), (6, 'paix', 6), (7, 'gentil', 7);
INSERT INTO GermanyWords (Id, Word, EnglishWordId) VALUES (1, 'Haus', 1), (2, 'Wasser', 2), (3, 'Buch', 3), (4, 'gut', 4), (5, 'Sonne', 5), (6, 'Frieden', 6), (7, 'nett', 7);
INSERT INTO ItalianWords (Id, Word, EnglishWordId) VALUES (1, 'casa', 1), (2, 'acqua', 2), (3, 'libro', 3), (4, 'buono', 4), (5, 'sole', 5), (6, 'pace', 6), (7, 'gentile', 7);
INSERT INTO SpanishWords (Id, Word, EnglishWordId) VALUES (1, 'casa', 1), (2, 'agua', 2), (3, 'libro', 3), (4, 'bueno', 4), (5, 'sol', 5), (6, 'paz', 6), (7, 'agradable', 7);
INSERT INTO SwahiliWords (Id, Word, EnglishWordId) VALUES (1, 'nyumba', 1), (2, 'maji', 2), (3, 'kitabu', 3), (4, 'nzuri', 4), (5, 'jua', 5), (6, 'amani', 6), (7, 'zuri', 7);
INSERT INTO SomaliWords (Id, Word, EnglishWordId) VALUES (1, 'guri', 1), (2, 'biyo', 2), (3, 'buug', 3), (4, 'wanaagsan', 4), (5, 'qorrax', 5), (6, 'nabad', 6), (7, 'fiican', 7);
INSERT INTO Nouns (EnglishWordId, EnglishWord, Definition, Example, Synonymous, Phonetic) VALUES
  (1, 'house', 'a building for people to live in', 'They bought a new house.', 'ገዛ,home,residence', '/haʊs/'),
  (1, 'house', 'a family or dynasty', 'the house of the king', 'ቤተሰብ,family,dynasty', '/haʊs/'),
  (2, 'water', 'a clear liquid that falls as rain', 'Drink a glass of water.', 'ማይ,liquid,drink', '/ˈwɔːtə/'),
  (3, 'book', 'a set of printed pages bound together', 'She is reading a book.', 'መጽሓፍ,volume,text', '/bʊk/'),
  (5, 'sun', 'the star that gives the earth light and heat', 'The sun is shining.', 'ጸሓይ,daylight,sunshine', '/sʌn/');
INSERT INTO Adjectives (EnglishWordId, EnglishWord, Definition, Example, Synonymous, Phonetic) VALUES
  (4, 'good', 'having the right qualities', 'a good idea', 'ጽቡቕ,fine,excellent', '/ɡʊd/'),
  (7, 'nice', 'pleasant or agreeable', 'a nice day', 'ጽቡቕ,pleasant,lovely', '/naɪs/');
INSERT INTO FrenchNoun (FrenchWordId, FrenchWord, Definition, Example, Synonymous, Phonetic) VALUES
  (1, 'maison', 'bâtiment où l''on habite', 'Ils ont acheté une maison.', 'ገዛ,house,demeure', 'mɛzɔ̃');
INSERT INTO FrenchAdjectives (FrenchWordId, FrenchWord, Definition, Example, Synonymous, Phonetic) VALUES
  (4, 'bon', 'qui a les qualités voulues', 'une bonne idée', 'ጽቡቕ,good,excellent', 'bɔ̃');
INSERT INTO GermanNouns (GermanWordId, GermanWord, Definition, Example, Synonymous, Phonetic) VALUES
  (1, 'Haus', 'ein Gebäude zum Wohnen', 'Sie kauften ein neues Haus.', 'ገዛ,house,Heim', 'haʊs');
INSERT INTO GermanAdjectives (GermanWordId, GermanWord, Definition, Example, Synonymous, Phonetic) VALUES
  (4, 'gut', 'mit den richtigen Eigenschaften', 'eine gute Idee', 'ጽቡቕ,good,prima', 'ɡuːt');
INSERT INTO ItalianNouns (ItalianWordId, ItalianWord, Definition, Example, Synonymous, Phonetic) VALUES
  (1, 'casa', 'edificio dove si abita', 'Hanno comprato una casa nuova.', 'ገዛ,house,dimora', 'ˈkaːsa');
INSERT INTO ItalianAdjectives (ItalianWordId, ItalianWord, Definition, Example, Synonymous, Phonetic) VALUES
  (4, 'buono', 'che ha le qualità giuste', 'una buona idea', 'ጽቡቕ,good,ottimo', 'ˈbwɔːno');
INSERT INTO SpanishNouns (SpanishWordId, SpanishWord, Definition, Example, Synonymous, Phonetic) VALUES
  (1, 'casa', 'edificio para vivir', 'Compraron una casa nueva.', 'ገዛ,house,hogar', 'ˈkasa');
INSERT INTO SpanishAdjectives (SpanishWordId, SpanishWord, Definition, Example, Synonymous, Phonetic) VALUES
  (4, 'bueno', 'que tiene las cualidades debidas', 'una buena idea', 'ጽቡቕ,good,excelente', 'ˈbweno');

/*
 * Wraps one SQLite database file behind async methods for the dictionary word tables and the user
 * data: recent searches, favourites, payments, messages and words of the day. Write methods take a
 * complete SQL statement from the caller and run it through the shared connection. Read methods
 * run a fixed SELECT over a whole table and map each row to the matching model type. Every method
 * has the same shape: await one query, then return, or turn any failure into a plain Exception
 * whose message names the operation. No method depends on another having run first.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;
using SQLite;
using Dictionary.Core.Models.ChatGPT;
using System.Linq.Expressions;

namespace TigrinyaDictionary.Data
{
    /// <summary>
    /// Callers build it with a file path and can then call any method in any order. The class
    /// creates no tables itself, so every table named in these queries must already exist in that
    /// file.
    /// </summary>
    public  class DictionaryContext
    {
        /// <summary>
        /// Set once in the constructor and reused by every method. It is readonly, so it cannot be
        /// replaced after construction.
        /// </summary>
        private readonly SQLiteAsyncConnection database;
        public DictionaryContext(string dbPath)
        {
            // storeDateTimeAsTicks stores the models' DateTime properties as a 64-bit tick count
            // (10,000,000 ticks per second) instead of text. Anything else that reads this file
            // must use the same setting, or dates will not round-trip.
            database = new SQLiteAsyncConnection(dbPath, storeDateTimeAsTicks: true);
        }
        /// <summary>
        /// Runs the caller's SQL text unchanged. The Recent type argument only controls how
        /// returned rows would be mapped. A statement that returns no rows yields an empty list,
        /// which is discarded.
        /// </summary>
        public async Task<bool> DeleteAllRecentSearchedWords(string deleteAllrecentSearchQuery)
        {
            // Starts false and becomes true only after the await finishes without throwing. Both
            // catch blocks rethrow, so a completed task always carries true, and failure shows up
            // only as an exception.
            bool result = false;
            try
            {
                // Execute the delete all recently searched words query.
                await database.QueryAsync<Recent>(deleteAllrecentSearchQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                // SQLiteException must be caught before the general Exception clause, or the
                // compiler rejects the later handler as unreachable. The new Exception keeps only
                // the message text and has no inner exception, so callers cannot catch
                // SQLiteException from this class.
                throw new Exception(sqlException.Message + " an issue with deleting recently searched words from the database");
            }
            catch (Exception ex)
            {
                // Any other failure from the call is wrapped the same way, so every error leaving
                // this method is a plain Exception whose message ends with the fixed suffix.
                throw new Exception(ex.Message + " an issue with deleting recently searched words from the database");
            }

            return result;
        }
        /// <summary>
        /// Same pattern as the recent-search delete, but mapped as Payment. The caller decides
        /// which table and rows the statement touches, and a statement that matches no rows still
        /// completes with true.
        /// </summary>
        public async Task<bool> DeleteAllPaymentsAsync(string deleteAllFPaymentsQuery)
        {
            bool result = false;
            try
            {
                // Execute the delete all payments query.
                await database.QueryAsync<Payment>(deleteAllFPaymentsQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with deleting payment from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with deleting recently searched words from the database");
            }

            return result;
        }
        /// <summary>
        /// Executes the caller's statement with Favourite as the row type. If the text has a syntax
        /// error, SQLite raises SQLiteException when preparing it, and it is rethrown with the
        /// favourites message.
        /// </summary>
        public async Task<bool> DeleteAllFavourites(string deleteAllFavoritesQuery)
        {
            bool result = false;
            try
            {
                // Execute the delete all favourites query.
                await database.QueryAsync<Favourite>(deleteAllFavoritesQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with deleting favorite words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with deleting recently searched words from the database");
            }

            return result;
        }
        /// <summary>
        /// Runs the caller's statement with Message mapping. It pairs with InsertMessage, which
        /// runs a caller's insert, and GetMessagesListAsync, which reads back the Messages table
        /// through the same connection.
        /// </summary>
        public async Task<bool> DeleteAllMessages(string deleteAllMessagesQuery)
        {
            bool result = false;
            try
            {
                // Execute the delete all messages query.
                await database.QueryAsync<Message>(deleteAllMessagesQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with deleting messages  from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with deleting messages from the database");
            }

            return result;
        }

        // 11. Delete Single Favourites
        public async Task<bool> DeleteSingleFavorite(string deleteSingleRowQuery)
        {
            // Which rows go is decided entirely by the WHERE clause in the caller's text. A clause
            // that matches nothing still completes with true, and one that matches several rows
            // removes them all.
            bool result = false;
            try
            {
                // Execute the delete single favourite query.
                await database.QueryAsync<Favourite>(deleteSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with deleting a single favorite word from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with deleting recently searched words from the database");
            }

            return result;
        }
        // 10. Delete single recently search words
        public async Task<bool> DeleteSingleRecentSeacrhedWord(string deleteSingleRowQuery)
        {
            // Same contract as DeleteSingleFavorite, but mapped as Recent. The result does not
            // report how many rows were affected, so callers cannot tell from it whether anything
            // was removed.
            bool result = false;
            try
            {
                // Execute the delete single recently searched word query.
                await database.QueryAsync<Recent>(deleteSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with deleting a single recently searched word from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with deleting recently searched words from the database");
            }

            return result;
        }
        // 9. Inserting a user Favourite object to the database.
        public async Task<bool> InsertFavorite(string insertSingleRowQuery)
        {
            // No Favourite object is passed here; the caller must embed the values in the SQL
            // text. A constraint violation, such as a duplicate unique key if the table defines
            // one, comes back as SQLiteException and is rethrown with the insert message.
            bool result = false;
            try
            {
                // Execute the insert statement.
                await database.QueryAsync<Favourite>(insertSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with inserting a single favorite word to the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with  inserting a single  favorite  word to the database");
            }

            return result;
        }
        // 8. Inserting  Recently SearchedObject to the database.
        public async Task<bool> InsertRecentSearchedWord(string insertSingleRowQuery)
        {
            // Inserts through raw SQL with Recent mapping. Nothing here limits how many recent
            // entries build up, and GetRecentSearchWordsListAsync later returns all of them.
            bool result = false;
            try
            {
                // Execute the insert statement.
                await database.QueryAsync<Recent>(insertSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with inserting a single recently searched word to the database");

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with single  recently searched word to the database");
            }

            return result;
        }
        // 7. Inserting a paymeent object to the database.
        public async Task<bool> InsertPayment(string insertSingleRowQuery)
        {
            // Payment rows are written from caller-built SQL. Because dates are stored as ticks,
            // any DateTime value embedded in that text must be the tick integer to match how the
            // library reads it back.
            bool result = false;
            try
            {
                // Execute the insert statement.
                await database.QueryAsync<Payment>(insertSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with inserting payment details to the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with inserting payment details to the database");
            }

            return result;
        }
        // 1. Inserting the message object to the database.
        public async Task<bool> InsertMessage(string insertSingleRowQuery)
        {
            // Message is only the mapping type; the statement's own INSERT target decides the
            // table. GetMessagesListAsync reads back only from the Messages table.
            bool result = false;
            try
            {
                // Execute the insert statement.
                await database.QueryAsync<Message>(insertSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with inserting Message details to the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with inserting Message details to the database");
            }

            return result;
        }
        // 2. Inserting a word  of the day  details in to the database.
        public async Task<bool> InsertWordOfTheDay(string insertSingleRowQuery)
        {
            // Inserts a word-of-the-day row. GetWordOfTheDayListAsync returns every row in
            // WordOfTheDays, so repeated inserts of the same word leave duplicates unless the
            // table has a constraint against them.
            bool result = false;
            try
            {
                // Execute the insert statement.
                await database.QueryAsync<WordOfTheDay>(insertSingleRowQuery);
                result = true;
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with inserting payment details to the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with inserting payment details to the database");
            }

            return result;
        }
        // 5. Getting the list of word of the day list from the database.
        public async Task<List<WordOfTheDay>> GetWordOfTheDayListAsync()
        {
            // Starts as an empty list that the query result replaces. An empty table gives an
            // empty list, and on any error the method throws instead of returning this initial
            // value.
            List<WordOfTheDay> wordOfTheDayList = new List<WordOfTheDay>();
            try
            {
                // There is no WHERE or ORDER BY: all rows are loaded into memory in whatever order
                // SQLite produces. Callers that need one word or a set order must filter or sort
                // afterwards.
                wordOfTheDayList = await database.QueryAsync<WordOfTheDay>("SELECT * FROM WordOfTheDays");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting word of the day list from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting word of the day ;ist  from the database");
            }

            return wordOfTheDayList;
        }
        // 4. Getting the rcently search list from the database.
        public async Task<List<Recent>> GetRecentSearchWordsListAsync()
        {
            // Returns every recent-search row, mapped to Recent by column name. The list is new on
            // each call, so editing it or its items changes nothing in the database until a write
            // method runs.
            List<Recent> recentSearchList = new List<Recent>();
            try
            {
                recentSearchList = await database.QueryAsync<Recent>("SELECT * FROM Recents");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting the recently searched words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting the recently searched words from the database");
            }

            return recentSearchList;
        }

        // 6. Getting the favourites from the database.
        public async Task<List<Favourite>> GetFavouritesListAsync()
        {
            // Reads the whole Favourites table on every call with no caching. A favourite inserted
            // through InsertFavorite appears here once that insert's task has completed.
            List<Favourite> favourites = new List<Favourite>();
            try
            {
                favourites = await database.QueryAsync<Favourite>("SELECT * FROM Favourites");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting favorite words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting favorite words from the database");
            }

            return favourites;
        }
        // 7. Getting the list of the payments from the database.

        public async Task<List<Payment>> GetPaymentsListAsync()
        {
            // Loads all payment rows. DateTime columns come back converted from ticks because of
            // the constructor's storage setting.
            List<Payment> payments = new List<Payment>();
            try
            {
                payments = await database.QueryAsync<Payment>("SELECT * FROM Payments");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting payments from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting payments from the database");
            }

            return payments;
        }
        // 8. Getting the list of messages from the database.
        public async Task<List<Message>> GetMessagesListAsync()
        {
            // Reads back the Messages table in full. A failure such as a missing table surfaces as
            // an Exception carrying SQLite's text plus the messages suffix.
            List<Message> messages = new List<Message>();
            try
            {
                messages = await database.QueryAsync<Message>("SELECT * FROM Messages");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting messages from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting messages from the database");
            }

            return messages;
        }
        // 9. Getting the list of the english wrods from the database.
        public async Task<List<EnglishWord>> GetEnglishWordsListAsync()
        {
            // Fetches the whole English word table, mapping each row to EnglishWord. Each call is
            // one full query and one new list, so keeping the returned list avoids repeating the
            // read for repeated searches.
            List<EnglishWord> englishWords = new List<EnglishWord>();
            try
            {
                englishWords = await database.QueryAsync<EnglishWord>("SELECT * FROM EnglishWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting english words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting english words from the database");
            }

            return englishWords;
        }
        // 10. getting the list of the tigrinya words from the database.
        public async Task<List<TigrinyaWord>> GetTigrinyaWordsListAsync()
        {
            // Same whole-table read for TigrinyaWords. On success the result is a List built from
            // the rows, never null.
            List<TigrinyaWord> tigrinyaWords = new List<TigrinyaWord>();
            try
            {
                tigrinyaWords = await database.QueryAsync<TigrinyaWord>("SELECT * FROM TigrinyaWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting tigrinya words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting tigrinya words from the database");
            }

            return tigrinyaWords;
        }
        // 11. Getting the french words from the database.
        public async Task<List<FrenchWord>> GetFrenchWordsListAsync()
        {
            // Reads every row of FrenchWords. The FrenchNoun and FrenchAdjectives reads below come
            // from their own tables, so combining them is up to the caller.
            List<FrenchWord> frenchWords = new List<FrenchWord>();
            try
            {
                frenchWords = await database.QueryAsync<FrenchWord>("SELECT * FROM FrenchWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting french words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting french words from the database");
            }

            return frenchWords;
        }
        // 12. Getting the french noun listfrom the database
        public async Task<List<FrenchNoun>> GetFrenchNounsListAsync()
        {
            // Reads the FrenchNoun table, mapping each row to FrenchNoun. The table name is fixed
            // in this string and not derived from the type, so renaming the model's table means
            // editing this query.
            List<FrenchNoun> frenchNouns = new List<FrenchNoun>();
            try
            {
                frenchNouns = await database.QueryAsync<FrenchNoun>("SELECT * FROM FrenchNoun");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting french noun from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting french noun from the database");
            }

            return frenchNouns;
        }
        // 13. Getting the list of the french adjective from the database.
        public async Task<List<FrenchAdjective>> GetFrenchAdjectivesListAsync()
        {
            // Whole-table read of FrenchAdjectives. An empty table gives an empty list and
            // completes normally, not with an error.
            List<FrenchAdjective> frenchAdjectives = new List<FrenchAdjective>();
            try
            {
                frenchAdjectives = await database.QueryAsync<FrenchAdjective>("SELECT * FROM FrenchAdjectives");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting french adjectives from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting french adjectives from the database");
            }

            return frenchAdjectives;
        }
        // 14. Getting the list of the Spanish words from the database.
        public async Task<List<SpanishWord>> GetSpanishWordsListAsync()
        {
            // Returns all SpanishWords rows. Like the other readers it awaits the query, so the
            // calling thread is free while SQLite works and the list arrives when the task
            // completes.
            List<SpanishWord> spanishWords = new List<SpanishWord>();
            try
            {
                spanishWords = await database.QueryAsync<SpanishWord>("SELECT * FROM SpanishWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting spanish words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting spanish words from the database");
            }

            return spanishWords;
        }
        // 15 Getting the list of the spanish nouns from the database.
        public async Task<List<SpanishNoun>> GetSpanishNounsListAsync()
        {
            // Reads SpanishNouns in full. SELECT * is mapped by name, so table column names must
            // match SpanishNoun property names for values to be filled.
            List<SpanishNoun> spanishNouns = new List<SpanishNoun>();
            try
            {
                spanishNouns = await database.QueryAsync<SpanishNoun>("SELECT * FROM SpanishNouns");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting spanish nouns from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting spanish nouns from the database");
            }

            return spanishNouns;
        }
        // 16. Getting the list of the Spanish adjectives from the database.
        public async Task<List<SpanishAdjective>> GetSpanishAdjectivesListAsync()
        {
            // Loads every SpanishAdjectives row. Both catch blocks produce the same message
            // suffix, so the text alone does not show whether SQLite or something else failed.
            List<SpanishAdjective> spanishAdjectives = new List<SpanishAdjective>();
            try
            {
                spanishAdjectives = await database.QueryAsync<SpanishAdjective>("SELECT * FROM SpanishAdjectives");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting spanish adjectives from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting spanish adjectives from the database");
            }

            return spanishAdjectives;
        }
        // 17. Getting the list of the german words from the database
        public async Task<List<GermanWord>> GetGermanWordsListAsync()
        {
            // Reads the GermanyWords table into GermanWord objects. A query against a table the
            // file does not contain raises SQLiteException, which is rethrown here as a plain
            // Exception.
            List<GermanWord> germanWords = new List<GermanWord>();
            try
            {
                germanWords = await database.QueryAsync<GermanWord>("SELECT * FROM GermanyWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting german words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting german words from the database");
            }

            return germanWords;
        }
        // 18. Getting the list of the germany nouns from the database.
        public async Task<List<GermanNoun>> GetGermanNounsListAsync()
        {
            // Fetches all rows of GermanNouns. The message suffix names german noun, so a caller
            // logging the exception can tell which read failed.
            List<GermanNoun> germanNouns = new List<GermanNoun>();
            try
            {
                germanNouns = await database.QueryAsync<GermanNoun>("SELECT * FROM GermanNouns");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting german noun from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting german noun from the database");
            }

            return germanNouns;
        }
        // 19. Getting the germany adjectives list from the database.
        public async Task<List<GermanAdjective>> GetGermanAdjectivesListAsync()
        {
            // Whole-table read of GermanAdjectives, mapped to GermanAdjective, with no filtering
            // by word.
            List<GermanAdjective> germanAdjectives = new List<GermanAdjective>();
            try
            {
                germanAdjectives = await database.QueryAsync<GermanAdjective>("SELECT * FROM GermanAdjectives");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting german adjectives from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting german adjectives from the database");
            }

            return germanAdjectives;
        }
        // 20. Getting the list of the itaiian words from the database
        public async Task<List<ItalianWord>> GetItalianWordsListAsync()
        {
            // Reads all ItalianWords rows. Each call runs a fresh query, so results reflect writes
            // made through the same connection before the call.
            List<ItalianWord> italianWords = new List<ItalianWord>();
            try
            {
                italianWords = await database.QueryAsync<ItalianWord>("SELECT * FROM ItalianWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting italian words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting italian words from the database");
            }

            return italianWords;
        }
        // 21. Getting the list of the italian nouns from the database
        public async Task<List<ItalianNoun>> GetItalianNounsListAsync()
        {
            // Loads ItalianNouns in full into ItalianNoun objects. On error the caller receives
            // only SQLite's message plus the italian nouns suffix.
            List<ItalianNoun> italianNouns = new List<ItalianNoun>();
            try
            {
                italianNouns = await database.QueryAsync<ItalianNoun>("SELECT * FROM ItalianNouns");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting italian nouns from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting italian nouns from the database");
            }

            return italianNouns;
        }
        // 22. Getting the italian adjectives list from the database.
        public async Task<List<ItalianAdjective>> GetItalianAdjectivesListAsync()
        {
            // Returns every ItalianAdjectives row, unordered, as a new list.
            List<ItalianAdjective> italianAdjectives = new List<ItalianAdjective>();
            try
            {
                italianAdjectives = await database.QueryAsync<ItalianAdjective>("SELECT * FROM ItalianAdjectives");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting italian adjectives from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting italian adjectives from the database");
            }

            return italianAdjectives;
        }
        // 23. Getting the amharic words from the database
        public async Task<List<AmharicWord>> GetAmharicWordsListAsync()
        {
            // Reads the AmharicWords table in full. This class has no noun or adjective reader for
            // this language, only the word table.
            List<AmharicWord> amharicWords = new List<AmharicWord>();
            try
            {
                amharicWords = await database.QueryAsync<AmharicWord>("SELECT * FROM AmharicWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting amharic words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting amharic words from the database");
            }

            return amharicWords;
        }
        // 24. Getting the swahili words from the database.
        public async Task<List<SwahiliWord>> GetSwahiliWordsListAsync()
        {
            // Whole-table read of SwahiliWords mapped to SwahiliWord, with the same
            // wrap-and-rethrow error handling as the other readers.
            List<SwahiliWord> swahiliWords = new List<SwahiliWord>();
            try
            {
                swahiliWords = await database.QueryAsync<SwahiliWord>("SELECT * FROM SwahiliWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting Swahili words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting Swahili words from the database");
            }

            return swahiliWords;
        }
        // 25. Getting the somali words from the database.
        public async Task<List<SomaliWord>> GetSomaliWordsListAsync()
        {
            // Reads all SomaliWords rows. An empty result is a normal empty list.
            List<SomaliWord> somaliWords = new List<SomaliWord>();
            try
            {
                somaliWords = await database.QueryAsync<SomaliWord>("SELECT * FROM SomaliWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting Somali words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting Somali words from the database");
            }

            return somaliWords;
        }
        // 26. Getting the arabic woords from the database.
        public async Task<List<ArabicWord>> GetArabicWordsListAsync()
        {
            // Loads all ArabicWords rows into ArabicWord objects. Text columns come back as
            // stored; this class applies no normalisation.
            List<ArabicWord> arabicWords = new List<ArabicWord>();
            try
            {
                arabicWords = await database.QueryAsync<ArabicWord>("SELECT * FROM ArabicWords");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting arabic words from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting arabic words from the database");
            }

            return arabicWords;
        }
        /// <summary>
        /// Reads the Nouns table, whose name ties it to no single language, and returns every row
        /// as a Noun. It has the same no-filter, no-order behaviour as the per-language readers.
        /// </summary>
        public async Task<List<Noun>> GetNounsAsync()
        {
            List<Noun> nouns = new List<Noun>();
            try
            {
                nouns = await database.QueryAsync<Noun>("SELECT * FROM Nouns");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting nouns from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting nouns from the database");
            }

            return nouns;
        }
        /// <summary>
        /// Last of the readers: every Adjectives row mapped to Adjective, read fresh on each call,
        /// with failures turned into a plain Exception naming adjectives.
        /// </summary>
        public async Task<List<Adjective>> GetAdjectivesAsync()
        {
            List<Adjective> adjectives = new List<Adjective>();
            try
            {
                adjectives = await database.QueryAsync<Adjective>("SELECT * FROM Adjectives");
            }
            catch (SQLiteException sqlException)
            {
                throw new Exception(sqlException.Message + " an issue with getting adjectives from the database");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an issue with getting adjectives from the database");
            }

            return adjectives;
        }
    }
}

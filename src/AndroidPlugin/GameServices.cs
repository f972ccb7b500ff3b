/*
 * Exposes the Java class up/GameServices to C# as static methods, grouped into nested classes for
 * sign-in, leaderboards, achievements, quests, events, app state, snapshots and requests. Every
 * method follows the same steps: it attaches the current thread to the Java VM, looks up the class
 * and a static method by name and JNI signature, fills a jvalue array whose slot types match that
 * signature, makes the call, and then deletes the local references it created. No class or method
 * handle is cached, so each call repeats the lookups and shares no state with any other call. Only
 * isSignedIn returns a value; every other method returns void, so its outcome stays on the Java
 * side. The nested enums and constants supply the integer codes that some methods send, and the
 * nested field classes are plain data holders.
 */
using UnityEngine;
using System;
using AndroidPlugin;

namespace AndroidPlugin
{
    /// <summary>
    /// The static methods here cover the session itself; each nested class covers one feature area
    /// but calls the same Java class.
    /// </summary>
    public static class GameServices
    {
        /// <summary>
        /// Calls the Java static isSignedIn with signature ()Z, which takes no parameters and
        /// returns a boolean, and returns that boolean unchanged.
        /// </summary>
        public static bool isSignedIn()
        {
            // The Java VM accepts JNI calls only from threads attached to it, and attaching an
            // already attached thread leaves it as it is, so doing this on every call is harmless.
            AndroidJNI.AttachCurrentThread ();
            // FindClass takes the slash-separated class name and returns a local reference, which
            // must be freed with DeleteLocalRef once the call is done.
            IntPtr up = AndroidJNI.FindClass ("up/GameServices");
            // The signature is built by concatenation, so "(" + ")" + "Z" gives "()Z". A method ID
            // is not a reference, so it is never deleted.
            IntPtr issignedin = AndroidJNI.GetStaticMethodID (up, "isSignedIn", "(" + ")" + "Z");
            // A call with no parameters still needs an array, so an empty one is passed.
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod (up, issignedin, args);
            // Only the class reference is released; the result is a plain bool and needs no
            // cleanup.
            AndroidJNI.DeleteLocalRef (up);
            return result;
        }

        /// <summary>
        /// Calls the Java static signIn()V. Nothing comes back, so whether sign-in worked has to be
        /// read afterwards, for example through isSignedIn.
        /// </summary>
        public static void signIn()
        {
            AndroidJNI.AttachCurrentThread ();
            IntPtr up = AndroidJNI.FindClass ("up/GameServices");
            IntPtr signin = AndroidJNI.GetStaticMethodID (up, "signIn", "(" + ")" + "V");
            jvalue[] args = new jvalue[0];
             AndroidJNI.CallStaticVoidMethod (up, signin, args);
            AndroidJNI.DeleteLocalRef (up);
        }

        /// <summary>
        /// Uses the same lookup, call and cleanup steps as signIn, but targets the Java static
        /// signOut()V.
        /// </summary>
        public static void signOut()
        {
            AndroidJNI.AttachCurrentThread ();
            IntPtr up = AndroidJNI.FindClass ("up/GameServices");
            IntPtr signOut = AndroidJNI.GetStaticMethodID (up, "signOut", "(" + ")" + "V");
            jvalue[] args = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod (up, signOut, args);
            AndroidJNI.DeleteLocalRef (up);
        }
        /// <summary>
        /// Leaderboard calls; each one maps to a Java static whose name starts with leaderboards_.
        /// </summary>
        public static class Leaderboards
        {
            /// <summary>
            /// These values are cast to int when sent, so the explicit numbers cross to Java, not
            /// the order of the members; TIME_SPAN_WEEKLY goes over as 1.
            /// </summary>
            public enum TimeSpan
            {
                TIME_SPAN_DAILY=0,
                TIME_SPAN_WEEKLY=1,
                TIME_SPAN_ALL_TIME=2
            }

            /// <summary>
            /// These values are also cast to int when sent; COLLECTION_SOCIAL goes over as 1.
            /// </summary>
            public enum Collection
            {
                COLLECTION_PUBLIC=0,
                COLLECTION_SOCIAL=1
            }

            /// <summary>
            /// Plain field holder for one leaderboard entry. Rank and score are held as
            /// ready-to-show strings rather than numbers, the timestamp is a long, and mine is a
            /// flag on the entry.
            /// </summary>
            public class Score
            {
                public string displayRank;
                public string displayScore;
                public string scoreHolderDisplayName;
                public string scoreHolderHiResImageUrl;
                public string scoreHolderIconImageUrl;
                public string scoreTag;
                public long timestampMillis;
                public bool mine;
            }

            /// <summary>
            /// Sends an id and a score to leaderboards_submitScore, whose signature
            /// (Ljava/lang/String;J)V takes a String and then a long.
            /// </summary>
            public static void submitScore(string itemid, long score){
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "leaderboards_submitScore", "(" + "Ljava/lang/String;J" + ")" + "V");
                jvalue[] args = new jvalue[2];
                // NewStringUTF creates a Java string as a local reference, which is stored in the
                // l (object) slot of the jvalue union.
                args[0].l= AndroidJNI.NewStringUTF(itemid);
                // The J in the signature is a Java long, so the score goes in the j slot at full
                // 64-bit width. Any other slot would make Java misread the value.
                args[1].j= score;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                // Both local references are released after the call, because Java needs them only
                // while the call runs.
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls leaderboards_showAll()V with no arguments; only the class reference is freed
            /// afterwards.
            /// </summary>
            public static void showAll()
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up= AndroidJNI.FindClass ("up/GameServices");
                IntPtr show_Method = AndroidJNI.GetStaticMethodID (up, "leaderboards_showAll", "(" + ")" + "V");
                jvalue[] args = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod (up, show_Method, args);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls leaderboards_show with one String, the leaderboard id, which is created before
            /// the call and released after it.
            /// </summary>
            public static void show(string leaderboardId)
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up= AndroidJNI.FindClass ("up/GameServices");
                IntPtr show_Method = AndroidJNI.GetStaticMethodID (up, "leaderboards_show", "(" + "Ljava/lang/String;" + ")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].l = AndroidJNI.NewStringUTF (leaderboardId);
                AndroidJNI.CallStaticVoidMethod (up, show_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Packs four arguments to match (Ljava/lang/String;III)V: the id as a String followed
            /// by three ints. For example, TIME_SPAN_ALL_TIME, COLLECTION_PUBLIC and a maxResults
            /// of 25 go over as 2, 0 and 25. maxResults is passed on as given, with no range check
            /// here.
            /// </summary>
            public static void loadPlayerCenteredScores(string leaderboardId, TimeSpan span, Collection leaderboardCollection, int maxResults)
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up= AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "leaderboards_loadPlayerCenteredScores", "(" + "Ljava/lang/String;III" + ")" + "V");
                jvalue[] args = new jvalue[4];
                args[0].l = AndroidJNI.NewStringUTF (leaderboardId);
                args[1].i = (int)span;
                args[2].i = (int)leaderboardCollection;
                args[3].i = maxResults;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                // Only the string needs releasing; the three ints are plain values.
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

        }

        /// <summary>
        /// Achievement calls; each one maps to a Java static whose name starts with achievements_.
        /// </summary>
        public static class Achievements
        {
            /// <summary>
            /// Field holder for one achievement, with its type and state as enums and its step
            /// counts as ints.
            /// </summary>
            public class Achievement
            {
                /// <summary>
                /// The values are explicit and start at 0 with STATE_UNLOCKED.
                /// </summary>
                public enum State 
                {
                    STATE_UNLOCKED=0,
                    STATE_REVEALED=1,
                    STATE_HIDDEN=2
                }

                public enum Type 
                {
                    TYPE_STANDARD=0,
                    TYPE_INCREMENTAL=1
                }

                public string id;

                public string name;

                public string description;

                public Type type;

                public State state;

                public int totalSteps;

                public int currentSteps;
            }

            /// <summary>
            /// Sends one achievement id string to achievements_unlock (Ljava/lang/String;)V, then
            /// frees the string and class references.
            /// </summary>
            public static void unlock(string itemid){
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "achievements_unlock", "(" + "Ljava/lang/String;" + ")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].l= AndroidJNI.NewStringUTF(itemid);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Sends an id and a step count to achievements_increment (Ljava/lang/String;I)V.
            /// numSteps is passed unchanged, so zero or negative values reach Java as they are.
            /// </summary>
            public static void increment(string itemid, int numSteps){
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "achievements_increment", "(" + "Ljava/lang/String;I" + ")" + "V");
                jvalue[] args = new jvalue[2];
                args[0].l= AndroidJNI.NewStringUTF(itemid);
                args[1].i= numSteps;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls achievements_load()V. It returns nothing, so any loaded achievements do not
            /// come back through this method.
            /// </summary>
            public static void load(){
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr loadMethod = AndroidJNI.GetStaticMethodID (up, "achievements_load", "(" + ")" + "V");
                jvalue[] args = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod (up, loadMethod, args);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls achievements_show()V with no arguments.
            /// </summary>
            public static void show()
            {
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr showMethod = AndroidJNI.GetStaticMethodID (up, "achievements_show", "(" + ")" + "V");
                jvalue[] args = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod (up, showMethod, args);
                AndroidJNI.DeleteLocalRef (up);

            }
        }

        /// <summary>
        /// Quest calls; the selection filters are passed as int arrays.
        /// </summary>
        public static class Quests
        {

            /// <summary>
            /// Integer codes for quest selection, sent to show and load inside an int array.
            /// </summary>
            public class Select{
    
                public const int SELECT_UPCOMING=1;
                public const int SELECT_OPEN=2;
                public const int SELECT_ACCEPTED=3;
                public const int SELECT_COMPLETED=4;
                public const int SELECT_EXPIRED=5;
                public const int SELECT_FAILED=6;
                public const int SELECT_COMPLETED_UNCLAIMED=101;
                public const int SELECT_ENDING_SOON=102;
                /// <summary>
                /// Holds all eight codes above, in a different order from their declaration.
                /// Passing it to show or load sends all eight ints in this order.
                /// </summary>
                public static readonly int[] SELECT_ALL_QUESTS= {SELECT_ACCEPTED,
                        SELECT_COMPLETED,
                        SELECT_COMPLETED_UNCLAIMED,
                        SELECT_ENDING_SOON,
                        SELECT_EXPIRED,
                        SELECT_FAILED,
                        SELECT_OPEN,
                        SELECT_UPCOMING};
            }

            /// <summary>
            /// Field holder for one quest milestone; the progress values are longs and the reward
            /// is raw bytes.
            /// </summary>
            public class Milestone
            {
                public enum State 
                {
                    STATE_UNKNOWN=0,
                    STATE_NOT_STARTED=1,
                    STATE_NOT_COMPLETED=2,
                    STATE_COMPLETED_NOT_CLAIMED=3,
                    STATE_CLAIMED=4
                }
                public string milestoneId;
                public string eventId;
                public State state;
                public long targetProgress;
                public long currentProgress;
                public byte[] reward;
            }

            /// <summary>
            /// Field holder for one quest. currentMilestone refers to a Milestone object, and type
            /// is a bare int rather than an enum.
            /// </summary>
            public class Quest
            {
                public enum State 
                {
                    STATE_UNKNOWN = 0,
                    STATE_UPCOMING=1,
                    STATE_OPEN=2,
                    STATE_ACCEPTED=3,
                    STATE_COMPLETED=4,
                    STATE_EXPIRED=5
                }
                public string id;
                public string name;
                public string description;
                public int type;
                public State state;
                public bool isEndingSoon;
                public Milestone currentMilestone;
                public long startTimeStamp;
                public long endTimeStamp;
                public long acceptedTimeStamp;
            }

            /// <summary>
            /// Sends two strings, the quest id and then the milestone id, to quests_claim; its
            /// signature lists the two String types one after the other.
            /// </summary>
            public static void claim(string questId, string milestoneId)
            {
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "quests_claim", "(" + "Ljava/lang/String;" + "Ljava/lang/String;" + ")" + "V");
                jvalue[] args = new jvalue[2];
                args[0].l= AndroidJNI.NewStringUTF(questId);
                args[1].l= AndroidJNI.NewStringUTF(milestoneId);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                // Each string created above is a separate local reference, so each is freed on its
                // own.
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            public static void show( int[] request )
            {
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "quests_show", "(" + "[I" + ")" + "V");
                jvalue[] args = new jvalue[1];
                // ToIntArray returns a local reference to the new Java array, which is freed after
                // the call.
                args[0].l= AndroidJNI.ToIntArray(request);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Does the same conversion as show, but calls quests_load.
            /// </summary>
            public static void load( int[] request )
            {
                AndroidJNI.AttachCurrentThread ();

                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "quests_load", "(" + "[I" + ")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].l= AndroidJNI.ToIntArray(request);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

        }

        /// <summary>
        /// Event calls; each one maps to a Java static whose name starts with events_.
        /// </summary>
        public static class Events
        {
            /// <summary>
            /// Field holder for one event, whose value is a long.
            /// </summary>
            public class Event
            {
                public string id;
                public string name;
                public string description;
                public long value;
            }

            /// <summary>
            /// Sends an event id and an int amount to events_increment; the amount is not checked
            /// here.
            /// </summary>
            public static void increment( string eventId, int incrementAmount )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "events_increment", "(" + "Ljava/lang/String;I"+")" + "V");
                jvalue[] args = new jvalue[2];
                args[0].l= AndroidJNI.NewStringUTF(eventId);
                args[1].i= incrementAmount;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Sends one boolean to events_load, whose signature is (Z)V, so the flag goes in the z
            /// slot.
            /// </summary>
            public static void load( bool forceReload )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "events_load", "(" + "Z"+")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].z= forceReload;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                // Only the class reference needs freeing, because the bool creates no Java object.
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Matches (Z[Ljava/lang/String;)V: a boolean, then a Java String array built from
            /// eventIds by AndroidJNIUtils.NewStringArray.
            /// </summary>
            public static void loadByIds( bool forceReload, string[] eventIds )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "events_loadByIds", "(" + "Z[Ljava/lang/String;"+")" + "V");
                jvalue[] args = new jvalue[2];
                args[0].z = forceReload;
                args[1].l = AndroidJNIUtils.NewStringArray(eventIds);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                // The array reference built for eventIds is released after the call, along with
                // the class reference.
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (up);
            }

        }

        /// <summary>
        /// App state calls. load and updateImmediate reach Java statics whose names contain
        /// appState_migration_, so their Java names differ from the C# names.
        /// </summary>
        public static class AppState
        {
            /// <summary>
            /// Signature (ILjava/lang/String;[B)V takes an int key, a version string and a byte
            /// array. The slots are filled in that order, and the string and array references are
            /// freed after the call.
            /// </summary>
            public static void resolve( int  stateKey, string resolvedVersion, byte[] mergedData )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "appState_resolve", "(" + "I"+ "Ljava/lang/String;" + "[B"+")" + "V");
                jvalue[] args = new jvalue[3];
                args[0].i = stateKey;
                args[1].l = AndroidJNI.NewStringUTF(resolvedVersion);
                // ToByteArray builds a Java byte[] local reference from mergedData.
                args[2].l = AndroidJNI.ToByteArray(mergedData);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (args[2].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls appState_migration_load with the int key. The parameter is named keyState
            /// here, but it fills the same int slot that stateKey fills in resolve.
            /// </summary>
            public static void load( int keyState )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "appState_migration_load", "(" + "I" +")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].i = keyState;
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (up);
            }


            /// <summary>
            /// Sends the int key and a byte[] to appState_migration_updateImmediate, then releases
            /// the array reference.
            /// </summary>
            public static void updateImmediate( int  keyState, byte[] data )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "appState_migration_updateImmediate", "(" + "I" + "[B"+")" + "V");
                jvalue[] args = new jvalue[2];
                args[0].i = keyState;
                args[1].l = AndroidJNI.ToByteArray(data);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (up);
            }

        }

        /// <summary>
        /// Snapshot calls; each one reaches a Java static whose name starts with snapshots_.
        /// </summary>
        public static class Snapshots
        {
            /// <summary>
            /// Passes one file name string to snapshots_open, then frees it.
            /// </summary>
            public static void open(string fileName)
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr openMethod = AndroidJNI.GetStaticMethodID (up, "snapshots_open", "(" + "Ljava/lang/String;" + ")" + "V");
                jvalue[] args = new jvalue[1];
                args[0].l = AndroidJNI.NewStringUTF (fileName);
                AndroidJNI.CallStaticVoidMethod (up, openMethod, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Matches (JLjava/lang/String;[B[B)V: a long played time, a description string and two
            /// byte arrays, in that order.
            /// </summary>
            public static void commitAndClose(long playedTimeMillis, string description, byte[] bitmap, byte[] data)
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr commitAndCloseMethod = AndroidJNI.GetStaticMethodID (up, "snapshots_commitAndClose", "(" + "JLjava/lang/String;" + "[B" +"[B"+ ")" + "V");
                jvalue[] args = new jvalue[4];
                args[0].j = playedTimeMillis;
                args[1].l = AndroidJNI.NewStringUTF (description);
                // A null bitmap or data is sent as IntPtr.Zero, which Java receives as null,
                // rather than being converted. Non-null arrays become Java byte[] local
                // references.
                args[2].l =  bitmap==null? IntPtr.Zero : AndroidJNI.ToByteArray(bitmap);
                args[3].l =  data==null? IntPtr.Zero : AndroidJNI.ToByteArray(data);
                AndroidJNI.CallStaticVoidMethod (up, commitAndCloseMethod, args);
                // The string slot and both array slots are released after the call.
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (args[2].l);
                AndroidJNI.DeleteLocalRef (args[3].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Sends a title string and two booleans to snapshots_select. The ZZ in the signature
            /// puts allowAddButton and then allowDelete into z slots, in that order.
            /// </summary>
            public static void select(string title, bool allowAddButton, bool allowDelete)
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr selectMethod = AndroidJNI.GetStaticMethodID (up, "snapshots_select", "(" + "Ljava/lang/String;ZZ" + ")" + "V");
                jvalue[] args = new jvalue[3];
                args[0].l = AndroidJNI.NewStringUTF (title);
                args[1].z= allowAddButton;
                args[2].z= allowDelete;
                AndroidJNI.CallStaticVoidMethod (up, selectMethod, args);
                AndroidJNI.DeleteLocalRef (args[0].l);
                AndroidJNI.DeleteLocalRef (up);
            }
        }

        /// <summary>
        /// Request calls; the Type enum is sent as an int.
        /// </summary>
        public static class Requests
        {
            /// <summary>
            /// Field holder for one request, using the Status and Type enums declared beside it.
            /// </summary>
            public class GameRequest
            {
                public Status status;
                public Type type;
                public string requestId;
                public long creationTimestamp;
                public long expirationTimestamp;
                public byte[] data;
                public bool mine;
            }

            public enum Status 
            {
                STATUS_PENDING=0,
                STATUS_ACCEPTED=1
            }

            /// <summary>
            /// The values are explicit and are sent as ints; TYPE_ALL goes over as 65535.
            /// </summary>
            public enum Type 
            {
                TYPE_GIFT=1,
                TYPE_WISH=2,
                TYPE_ALL=65535
            }

            /// <summary>
            /// Matches (I[BI[BLjava/lang/String;)V: the type as an int, the payload bytes, the
            /// lifetime as an int, the icon bytes and the description string. For example,
            /// TYPE_WISH with a lifetime of 7 sends 2 and 7 in slots 0 and 2.
            /// </summary>
            public static void showSend( Type type, byte[] payload, int lifetime, byte[] icon, string description )
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "requests_showSend", "(" + "I"+ "[B"+ "I" + "[B"+ "Ljava/lang/String;" + ")" + "V");
                jvalue[] args = new jvalue[5];
                args[0].i= (int)type;
                // A null payload or icon becomes IntPtr.Zero, which Java receives as null, instead
                // of an array.
                args[1].l= payload==null? IntPtr.Zero : AndroidJNI.ToByteArray(payload);
                args[2].i = lifetime;
                args[3].l= icon==null? IntPtr.Zero : AndroidJNI.ToByteArray(icon);
                args[4].l = AndroidJNI.NewStringUTF (description);
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                // Slots 1, 3 and 4 hold references and are freed; slots 0 and 2 are ints and need
                // nothing.
                AndroidJNI.DeleteLocalRef (args[1].l);
                AndroidJNI.DeleteLocalRef (args[3].l);
                AndroidJNI.DeleteLocalRef (args[4].l);
                AndroidJNI.DeleteLocalRef (up);
            }

            /// <summary>
            /// Calls requests_showInbox()V with no arguments.
            /// </summary>
            public static void showInbox()
            {
                AndroidJNI.AttachCurrentThread ();
                IntPtr up = AndroidJNI.FindClass ("up/GameServices");
                IntPtr add_Method = AndroidJNI.GetStaticMethodID (up, "requests_showInbox", "(" + ")" + "V");
                jvalue[] args = new jvalue[0];
                AndroidJNI.CallStaticVoidMethod (up, add_Method, args);
                AndroidJNI.DeleteLocalRef (up);
            }
        }

    }


}

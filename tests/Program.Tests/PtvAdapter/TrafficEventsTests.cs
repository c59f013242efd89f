/*
 * Drives the PTV adapter end to end through AdapterHost: canned replies are registered per path,
 * the host is started with settings, and the requests it then sends are read back and checked.
 * DatexSituations builds the DATEX II XML those replies carry by string concatenation, one record
 * per situation, with each location fragment closing the xsi:type attribute that Situation opens.
 * TrafficEventsTaskTests run the timed task once at start against PTV, OMNIA and additional
 * endpoints. The two events-route classes post JSON to api/events and check the deletions and
 * pushes that follow, first with PTV unreachable and then with a shared, already started host.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.PtvAdapter
{
    /// <summary>DATEX II situation publications as PTV and the OMNIA sources serve them.</summary>
    internal static class DatexSituations
    {
        /// <summary>Where PTV keeps a record: street 1234 from node 55.</summary>
        public const string OnStreet1234 = "NonOrderedLocationGroupByList\"><locationContainedInGroup xsi:type=\"Linear\"><linearExtension><linearLocationTDE>"
            + "<streetID>1234</streetID><tailStreetNodeID>55</tailStreetNodeID></linearLocationTDE></linearExtension></locationContainedInGroup>";

        /// <summary>PTV's records on street 1234: LANES with operational lanes, SPEED with a speed extension.</summary>
        public static readonly string Ptv = Model(
            Situation("LANES", "08:00", "<numberOfOperationalLanes>1</numberOfOperationalLanes>", OnStreet1234),
            Situation("SPEED", "08:00", "<impactExtension><velocityAbsolute>50</velocityAbsolute></impactExtension>", OnStreet1234));

        /// <summary>Where OMNIA places a record: a road number, the ExternalId of an arc in the status map.</summary>
        public static string OnRoad(string road) => $"Linear\"><linearWithinLinearElement><linearElement><roadNumber>{road}</roadNumber></linearElement></linearWithinLinearElement>";

        /// <summary>Situation "S-id" with the one record "id".</summary>
        public static string Situation(string id, string time, string impact, string location)
            => $"<situation id=\"S-{id}\"><situationRecord xsi:type=\"RoadOrCarriagewayOrLaneManagement\" id=\"{id}\">"
                + $"<situationRecordVersionTime>2026-12-13T{time}:00Z</situationRecordVersionTime><impact>{impact}</impact>"
                + $"<groupOfLocations xsi:type=\"{location}</groupOfLocations></situationRecord></situation>";

        /// <summary>
        /// Wraps the given situations in a payloadPublication under the DATEX II 2.0 namespace and
        /// declares the xsi prefix that every situation's xsi:type attributes need; with no
        /// arguments it yields an empty publication, as the rerouting test serves for OMNIA.
        /// </summary>
        public static string Model(params string[] situations)
            => "<d2LogicalModel xmlns=\"http://datex2.eu/schema/2/2_0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><payloadPublication>"
                + string.Concat(situations) + "</payloadPublication></d2LogicalModel>";
    }

    public class TrafficEventsTaskTests
    {
        /// <summary>
        /// OMNIA has LANES in a newer version, the new ones and OPEN (no lane restricted, so left out); the additional
        /// endpoint has EXTRA. PTV's records no longer in OMNIA (all with ForceDeleteAll) are deleted; the new and
        /// changed situations are pushed unpublished, mapped to PTV streets, 50 a batch.
        /// </summary>
        [Theory]
        [InlineData(false, 1, "id=SPEED", 1)]
        [InlineData(true, 51, "id=LANES id=SPEED", 2)]
        public void DeletesWhatOmniaDropsAndPushesNewAndChangedSituations(bool forceDeleteAll, int newOnes, string deleted, int batches)
        {
            using var host = new AdapterHost();
            // One restricted lane keeps a record in the push; OPEN below uses zero and is expected
            // to be left out.
            var lanesRestricted = "<numberOfLanesRestricted>1</numberOfLanesRestricted>";
            host.Respond("GET", "situations", DatexSituations.Ptv);
            // Builds NEW-0 up to NEW-(newOnes-1) on road 15678, then LANES on road 11234 at 09:00,
            // a newer version than PTV's 08:00 one, then OPEN; with newOnes 51 that makes 53
            // situations.
            host.Respond("GET", "omnia/events", DatexSituations.Model(Enumerable.Range(0, newOnes)
                .Select(i => DatexSituations.Situation("NEW-" + i, "09:00", lanesRestricted, DatexSituations.OnRoad("15678")))
                .Append(DatexSituations.Situation("LANES", "09:00", lanesRestricted, DatexSituations.OnRoad("11234")))
                .Append(DatexSituations.Situation("OPEN", "09:00", "<numberOfLanesRestricted>0</numberOfLanesRestricted>", DatexSituations.OnRoad("11234"))).ToArray()));
            // EXTRA has an empty impact, yet the test expects it among the pushes.
            host.Respond("POST", "additional/situations", DatexSituations.Model(DatexSituations.Situation("EXTRA", "09:00", "", DatexSituations.OnRoad("21234"))));
            host.Respond("POST", "events/delete", "");
            // Start comes last because RunAtStart makes the task fetch at once, so every reply
            // above must already be registered; AdditionalEndpoints:0 is configuration's array
            // syntax for the first list entry.
            host.Start(("TrafficEventsTask:Enabled", "true"), ("TrafficEventsTask:Timer:RunAtStart", "true"),
                ("TrafficEventsTask:ForceDeleteAll", forceDeleteAll.ToString()),
                ("TrafficEventsTask:OmniaRest:BaseAddress", host.StandInUrl + "omnia/"),
                ("TrafficEventsTask:AdditionalEndpoints:0", host.StandInUrl + "additional/situations"));

            // Asks for the pushes with the expected batch count, which is asserted again below, so
            // a surplus batch fails too; worked case: 51 new plus LANES and EXTRA give 53 records,
            // which at 50 a batch is 2 pushes, while one new gives 3 records in 1 push.
            var pushes = host.Received("POST", "events", batches);
            // Keeps the last line of each delete request body and sorts them; with ForceDeleteAll
            // both PTV records read "id=LANES id=SPEED", without it LANES is still in OMNIA and
            // only SPEED goes.
            Assert.Equal(deleted, string.Join(" ", host.Received("POST", "events/delete", 0).Select(r => r.Split('\n').Last()).OrderBy(b => b)));
            Assert.Equal(batches, pushes.Count);
            // The timed task pushes unpublished, unlike the api/events routes below, which push
            // with publish=TRUE.
            Assert.All(pushes, p => Assert.Contains("publish=FALSE", p));
            var pushed = string.Concat(pushes);
            // Splitting on the record tag gives one more part than there are records: the NEW ones
            // plus LANES and EXTRA, with OPEN left out.
            Assert.Equal(newOnes + 2, pushed.Split("<situationRecord ").Length - 1);
            Assert.Contains("id=\"LANES\"", pushed);
            Assert.Contains("id=\"EXTRA\"", pushed);
            Assert.DoesNotContain("OPEN", pushed);
            // Road 15678 must come out as PTV street 5678 from node 60, the mapping the host's
            // status map is expected to give for that road.
            Assert.Matches(@"<streetID>5678</streetID>\s*<tailStreetNodeID>60<", pushed);
        }

        /// <summary>An additional endpoint that fails is skipped: the other sources are still deleted against and pushed.</summary>
        [Fact]
        public void AFailingAdditionalEndpointIsSkipped()
        {
            using var host = new AdapterHost();
            host.Respond("GET", "situations", DatexSituations.Ptv);
            host.Respond("GET", "omnia/events", DatexSituations.Model(
                DatexSituations.Situation("LANES", "09:00", "<numberOfLanesRestricted>1</numberOfLanesRestricted>", DatexSituations.OnRoad("11234"))));
            host.Respond("POST", "additional/situations", DatexSituations.Model(DatexSituations.Situation("EXTRA", "09:00", "", DatexSituations.OnRoad("21234"))));
            host.Respond("POST", "events/delete", "");
            // Endpoint 0 points at a path with no registered reply, so it fails, and endpoint 1
            // must still be read after it.
            host.Start(("TrafficEventsTask:Enabled", "true"), ("TrafficEventsTask:Timer:RunAtStart", "true"),
                ("TrafficEventsTask:OmniaRest:BaseAddress", host.StandInUrl + "omnia/"),
                ("TrafficEventsTask:AdditionalEndpoints:0", host.StandInUrl + "additional/missing"),
                ("TrafficEventsTask:AdditionalEndpoints:1", host.StandInUrl + "additional/situations"));

            var pushed = string.Concat(host.Received("POST", "events"));
            Assert.Contains("id=\"LANES\"", pushed);
            Assert.Contains("id=\"EXTRA\"", pushed);
            // Only SPEED is deleted, since LANES still comes from OMNIA and ForceDeleteAll is not
            // set.
            Assert.Equal("id=SPEED", Assert.Single(host.Received("POST", "events/delete", 0)).Split('\n').Last());
        }

        /// <summary>
        /// A rerouting record keeps its itinerary's mapped locations, renumbered, and skips the others (a point here);
        /// one without an alternative route is pushed too.
        /// </summary>
        [Fact]
        public void ReroutingKeepsTheMappedLocationsOfItsItinerary()
        {
            // Builds an indexed itinerary numbered from 1 in the order given; each location
            // fragment supplies its own type and closes the xsi:type attribute opened here.
            static string Itinerary(params string[] locations) => "ItineraryByIndexedLocations\">" + string.Concat(locations.Select((l, i)
                => $"<locationContainedInItinerary index=\"{i + 1}\"><location xsi:type=\"{l}</location></locationContainedInItinerary>"));
            // A rerouting situation with one record, the given itinerary as its locations and an
            // optional alternativeRoute element after them.
            static string Rerouting(string id, string itinerary, string alternative)
                => $"<situation id=\"S-{id}\"><situationRecord xsi:type=\"ReroutingManagement\" id=\"{id}\"><situationRecordVersionTime>2026-12-13T09:00:00Z</situationRecordVersionTime>"
                    + $"<groupOfLocations xsi:type=\"{itinerary}</groupOfLocations>{alternative}</situationRecord></situation>";
            using var host = new AdapterHost();
            host.Respond("GET", "situations", DatexSituations.Ptv);
            // OMNIA serves an empty publication, so only the additional endpoint's records can be
            // pushed.
            host.Respond("GET", "omnia/events", DatexSituations.Model());
            // ROUTE lists an unmapped Point at index 1 and road 11234 at index 2, plus an
            // alternative route on road 15678; DIRECT has only road 15678 and no alternative.
            host.Respond("POST", "additional/situations", DatexSituations.Model(
                Rerouting("ROUTE", Itinerary("Point\">", DatexSituations.OnRoad("11234")), $"<alternativeRoute xsi:type=\"{Itinerary(DatexSituations.OnRoad("15678"))}</alternativeRoute>"),
                Rerouting("DIRECT", Itinerary(DatexSituations.OnRoad("15678")), "")));
            host.Start(("TrafficEventsTask:Enabled", "true"), ("TrafficEventsTask:Timer:RunAtStart", "true"),
                ("TrafficEventsTask:OmniaRest:BaseAddress", host.StandInUrl + "omnia/"),
                ("TrafficEventsTask:AdditionalEndpoints:0", host.StandInUrl + "additional/situations"));

            var pushed = string.Concat(host.Received("POST", "events"));
            Assert.Equal(2, pushed.Split("<situationRecord ").Length - 1);
            // With the Point dropped, road 11234 becomes street 1234 and moves from index 2 to
            // index 1.
            Assert.Matches(@"id=""ROUTE""[\s\S]*index=""1"">\s*<location xsi:type=""Linear"">\s*<linearExtension>\s*<linearLocationTDE[^>]*>\s*<streetID>1234<", pushed);
            // No index 2 may remain anywhere in the push, the alternative route's own itinerary
            // included.
            Assert.DoesNotContain("index=\"2\"", pushed);
            Assert.Matches(@"id=""DIRECT""[\s\S]*<streetID>5678<", pushed);
        }
    }

    /// <summary>The api/events routes when PTV cannot be reached.</summary>
    public class EventsRouteWithoutPtvTests
    {
        /// <summary>A push that fails on the network is reported as unsuccessful in the reply, not as a 500.</summary>
        [Theory]
        [InlineData("notifyLaneOpened", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"},"NumberOfOperationalLanes":1}]}""")]
        [InlineData("notifySpeedReduction", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"},"MaxSpeed":30}]}""")]
        public void AFailedPushIsReportedAsUnsuccessful(string route, string body)
        {
            // The PTV base address points at a local port where nothing is expected to answer, so
            // each push fails on the network.
            using var host = new AdapterHost().Start(("PtvOptimaRest:BaseAddress", "http://127.0.0.1:9/"));

            var response = host.Http.PostAsync(host.Url("api/events/" + route), new StringContent(body, Encoding.UTF8, "application/json")).Result;

            // The route still answers 200; the failure is carried in the reply array, one entry
            // per event.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var reply = Assert.Single(JArray.Parse(response.Content.ReadAsStringAsync().Result));
            Assert.False((bool)reply["success"]);
            Assert.StartsWith("Error pushing event", (string)Assert.Single(reply["errors"]));
        }
    }

    /// <summary>
    /// The class fixture hands every case of this class the same AdapterHost instance.
    /// </summary>
    public class EventsRouteTests : IClassFixture<AdapterHost>
    {
        private readonly AdapterHost host;

        public EventsRouteTests(AdapterHost host)
        {
            this.host = host;
            // The constructor runs for each case, but the shared host is set up and started only
            // the first time, while its Adapter is still null.
            if (host.Adapter == null)
            {
                host.Respond("GET", "situations", DatexSituations.Ptv);
                host.Respond("POST", "events/delete", "");
                host.Respond("POST", "events/index", "OK: wrote 1/1");
                host.Start();
            }

            // Clears the requests that earlier cases left under the host's data folder, so checks
            // such as Assert.Single see only this case's requests.
            Directory.Delete(Path.Combine(host.StandInData, "received"), true);
        }

        /// <summary>
        /// Events on street 1234 (PTV has LANES and SPEED there) and 5678 (nothing): each route deletes its kind of
        /// record and, but for speed-limit deletion and all lanes opened, pushes a published new one per event.
        /// </summary>
        [Theory]
        [InlineData("notifyLaneOpened", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"},"NumberOfOperationalLanes":1},{"StreetReference":{"StreetId":"5678","TailStreetNode":"60"},"NumberOfOperationalLanes":2}]}""",
            "LANES", 2, 2, "<numberOfOperationalLanes>1<")]
        [InlineData("notifyLaneOpened", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"},"AllOpened":true}]}""", "LANES", 0, 0, null)]
        [InlineData("notifySpeedReduction", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"},"MaxSpeed":30},{"StreetReference":{"StreetId":"5678","TailStreetNode":"60"},"MaxSpeed":50}]}""",
            "SPEED", 2, 2, "<velocityAbsolute>30<")]
        [InlineData("notifySpeedLimitDeleted", """{"Evts":[{"StreetReference":{"StreetId":"1234","TailStreetNode":"55"}},{"StreetReference":{"StreetId":"5678","TailStreetNode":"60"}}]}""",
            "SPEED", 0, 2, null)]
        public void DeletesTheStreetsRecordsOfItsKindAndPushesTheNewOne(string route, string body, string deleted, int pushes, int results, string pushed)
        {
            HttpResponseMessage Post(string json) => host.Http.PostAsync(host.Url("api/events/" + route), new StringContent(json, Encoding.UTF8, "application/json")).Result;

            // An empty body must be rejected with 400 before the real post is made.
            Assert.Equal(HttpStatusCode.BadRequest, Post("").StatusCode);
            var response = Post(body);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var replies = JArray.Parse(response.Content.ReadAsStringAsync().Result);
            // Results need not match pushes: all lanes opened yields no result, while speed-limit
            // deletion answers each of its two events without pushing.
            Assert.Equal(results, replies.Count);
            Assert.All(replies, r => Assert.True((bool)r["success"], r.ToString()));
            // Only street 1234 has PTV records, so exactly one delete is sent, naming the route's
            // kind: LANES for lane events, SPEED for speed events.
            Assert.Equal("id=" + deleted, Assert.Single(host.Received("POST", "events/delete", 0)).Split('\n').Last());
            var sent = host.Received("POST", "events", 0);
            Assert.Equal(pushes, sent.Count);
            Assert.All(sent, p => Assert.Contains("publish=TRUE", p));
            if (pushed != null)
            {
                // The first push is taken to be the first event's, on street 1234 from node 55;
                // the pattern allows whitespace before the closing bracket of the tailStreetNodeID
                // tag.
                Assert.Contains(pushed, sent[0]);
                Assert.Matches(@"<streetID>1234</streetID>\s*<tailStreetNodeID\s*>55<", sent[0]);
            }
        }
    }
}

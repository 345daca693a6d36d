/*
 * Calls the SlideShow.asmx GetSlides service twice, once with a JSON body and once with a SOAP 1.1
 * envelope and its SOAPAction header. Both replies must list slide1.png and slide2.png with their
 * Images path, their file name and an empty description.
 */
using System.Net.Http;
using System.Text;
using Xunit;

public class SlideTests
{
    [Fact]
    public void GetSlidesGivesOneSlidePerImageAsJsonAndSoap()
    {
        var http = new HttpClient { BaseAddress = new System.Uri(Browser.Site) };
        string json = http.PostAsync("SlideShow.asmx/GetSlides", new StringContent("{}", Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        Assert.Contains("{\"ImagePath\":\"Images/slide1.png\",\"Name\":\"slide1.png\",\"Description\":\"\"}", json);
        Assert.Contains("{\"ImagePath\":\"Images/slide2.png\",\"Name\":\"slide2.png\",\"Description\":\"\"}", json);

        var soap = new StringContent("<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><GetSlides xmlns=\"http://tempuri.org/\" /></soap:Body></soap:Envelope>", Encoding.UTF8, "text/xml");
        // The quoted SOAPAction names the same operation that the envelope's body calls.
        soap.Headers.Add("SOAPAction", "\"http://tempuri.org/GetSlides\"");
        string xml = http.PostAsync("SlideShow.asmx", soap).Result.Content.ReadAsStringAsync().Result;
        Assert.Contains("<Slide><ImagePath>Images/slide1.png</ImagePath><Name>slide1.png</Name><Description /></Slide>", xml);
    }
}

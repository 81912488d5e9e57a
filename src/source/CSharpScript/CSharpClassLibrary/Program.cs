/*
 * Runs a headless Firefox session that opens one web page and quits, then reports a fixed test
 * status by posting a JSON payload to a remote endpoint. Main posts only after Quit returns, so an
 * exception in the browser steps skips the report.
 */
using System;
using System.Net;
using System.Collections.Specialized;
// Selenium
using OpenQA.Selenium;
using OpenQA.Selenium.Remote;
using OpenQA.Selenium.Firefox;
// Json
using Newtonsoft.Json;


namespace ConsoleApplication_Selenium
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Hello World");

            var options = new FirefoxOptions();
            // Headless mode lets the browser run on a machine without a display.
            options.AddArgument("--headless");
            IWebDriver driver = new FirefoxDriver(options);
            driver.Navigate().GoToUrl("http://www.google.com/");
            // Quit closes the browser and ends the driver session.
            driver.Quit();



            _PostBackToKualitee("Passed");
        }


        private static void _PostBackToKualitee(string status)
        {
            // The environment variable takes precedence, and the built-in address is used only
            // when it is unset.
            string url = Environment.GetEnvironmentVariable("KUALITEE_URL") ?? @"https://www.kualiteestaging.com/get-testcase-automation";

            string AutomationMachine="Selenium Server";
            int masterexecutionid = 37156;
            int testcaseid = 375;
            int projectid = 35;
            Uri address = new Uri(url);
            var dataToPass = new
            {
                automationmachine=AutomationMachine,
                masterexecutionid = masterexecutionid,
                projectid= projectid,
                status = status,
                testcaseid = testcaseid
            };

            using (WebClient client = new WebClient())
            {
                var data = new NameValueCollection();
                // The whole record goes as one JSON string in a form field named "payload", so the
                // request body is form-encoded rather than raw JSON.
                data["payload"] = JsonConvert.SerializeObject(dataToPass);

                // UploadValues blocks until the server answers, and an error response surfaces as
                // a WebException thrown out of Main.
                client.UploadValues(address, "POST", data);
            }
        }


    }
}

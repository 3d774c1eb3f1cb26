/*
 * Automates a parts-testing web form in a Chrome browser driven by Selenium and reports results as
 * booleans, strings and message boxes. An instance keeps one visible, narrow browser:
 * LoginToWebpage starts it and submits the employee ID, EnterJobNumber submits the job, the field
 * setters fill unit data, CalculateUnit submits and looks for a validation summary,
 * SaveWebpageReport clicks save, and CloseDriver ends the session. After each page load an
 * injected script blocks keyboard input from the person at the station, and each programmatic
 * entry lifts that block only while its own keys are sent. Two static methods each run their own
 * headless browser through the same login steps to check an employee ID or a job number, and
 * return the outcome in a PQconnectFactoryService.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    /// <summary>
    /// Holds one browser session per instance; the instance methods other than the static checks
    /// assume LoginToWebpage has already run StartBrowser, because until then driver and jsExecutor
    /// are null.
    /// </summary>
    public class EVDARIAWebPageLauncher
    {
        /// <summary>
        /// Set only by StartBrowser and reset to null by CloseDriver, so a second CloseDriver call
        /// does nothing.
        /// </summary>
        IWebDriver driver;
        /// <summary>
        /// The same object as driver, cast once so scripts can be run to toggle the input lock
        /// without casting on every call.
        /// </summary>
        IJavaScriptExecutor jsExecutor;

        /// <summary>
        /// The site's employee page; the PartsTestingUrl setting (app.json) replaces it.
        /// </summary>
        private static string EmployeePageUrl =>
            ConfigService.LoadConfig().PartsTestingUrl ?? "http://parts-testing.example/PartsTesting/HG/Employee/Index";

        /// <summary>
        /// Chrome options carrying the BrowserArguments setting (app.json), e.g. the headless ones
        /// where there is no desktop; each caller adds its own after them.
        /// </summary>
        private static ChromeOptions NewChromeOptions()
        {
            var options = new ChromeOptions();
            options.AddArguments(ConfigService.LoadConfig().BrowserArguments ?? new List<string>());
            return options;
        }

        /// <summary>
        /// Launches the visible browser, docks it in a thin strip at the right edge of the primary
        /// screen, opens the employee page and locks typing there.
        /// </summary>
        private void StartBrowser()
        {
            var options = NewChromeOptions();

            options.AddArgument("--disable-gpu");
            options.AddArgument("--window-size=1920,1080");

            // The driver executable is looked up in the directory configured in shared station
            // data; the console window the service would otherwise show is hidden.
            var service = ChromeDriverService.CreateDefaultService(@PassiveControllerData.PCData.webdriverDirectory);
            service.HideCommandPromptWindow = true;

            driver = new ChromeDriver(service, options);
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;

            // The window size set here replaces the 1920x1080 given in the options; with a
            // 1920x1080 screen, integer division gives a window 192 pixels wide and 1080 high.
            driver.Manage().Window.Size = new Size(screenWidth / 10, screenHeight);
            // Places the left edge at eight tenths of the screen width, for example 1920 * 8 / 10
            // = 1536, so the 192 pixel window ends at 1728.
            driver.Manage().Window.Position = new Point(screenWidth * 8 / 10, 0);
            // Must be assigned before NavigateAndRestrict, because DisableTypingOnly runs its
            // script through this field.
            jsExecutor = (IJavaScriptExecutor)driver;

            NavigateAndRestrict(EmployeePageUrl);
        }

        /// <summary>
        /// Every navigation has to be followed by DisableTypingOnly, because the injected flag,
        /// listeners and observer live in the page and are lost when a new document loads.
        /// </summary>
        public void NavigateAndRestrict(string url)
        {
            driver.Navigate().GoToUrl(url);
            // A fixed half-second pause gives the new page time to build its body before the
            // script attaches a MutationObserver to document.body and queries the inputs.
            Thread.Sleep(500);
            DisableTypingOnly();
        }


        /// <summary>
        /// Injects a script that leaves the form readable and its buttons usable but turns away
        /// keys, paste and cut from a person; window.allowProgrammaticInput is the single switch
        /// that EnterTextById flips to let WebDriver keystrokes through.
        /// </summary>
        private void DisableTypingOnly()
        {
            var script = @"
                // Flag to track if programmatic input is allowed
                window.allowProgrammaticInput = false;
        
                // Function to disable only text inputs for users
                function disableUserTextInput() {
                    const textInputs = document.querySelectorAll(`
                        input[type='text'],
                        input[type='email'],
                        input[type='password'],
                        input[type='search'],
                        input[type='tel'],
                        input[type='url'],
                        input[type='number'],
                        input[type='date'],
                        input[type='datetime-local'],
                        input[type='time'],
                        input[type='week'],
                        input[type='month'],
                        input:not([type]),
                        textarea,
                        [contenteditable='true']
                    `);
            
                    textInputs.forEach(element => {
                        // Don't use readonly - it blocks SendKeys
                        // Instead, use event handlers to block user input
                        element.style.cursor = 'not-allowed';
                        element.style.backgroundColor = '#f5f5f5';
                
                        // Store original value
                        element.dataset.lockedValue = element.value || '';
                
                        // Prevent user typing but allow programmatic changes
                        element.addEventListener('keydown', function(e) {
                            if (!window.allowProgrammaticInput) {
                                e.preventDefault();
                                e.stopPropagation();
                                return false;
                            }
                        }, true);
                
                        element.addEventListener('paste', function(e) {
                            if (!window.allowProgrammaticInput) {
                                e.preventDefault();
                                return false;
                            }
                        }, true);
                
                        element.addEventListener('cut', function(e) {
                            if (!window.allowProgrammaticInput) {
                                e.preventDefault();
                                return false;
                            }
                        }, true);
                
                        // Optional: Show message on click
                        element.addEventListener('click', function(e) {
                            if (!window.allowProgrammaticInput) {
                                this.blur();
                                // Optional: show tooltip
                                showMessage('Manual input is disabled');
                            }
                        }, true);
                    });
            
                    // Keep buttons, checkboxes, radio buttons clickable
                    const clickableInputs = document.querySelectorAll(`
                        button,
                        input[type='button'],
                        input[type='submit'],
                        input[type='reset'],
                        input[type='checkbox'],
                        input[type='radio'],
                        select,
                        a
                    `);
            
                    clickableInputs.forEach(element => {
                        element.disabled = false;
                        element.style.cursor = 'pointer';
                    });
                }
        
                // Optional: Show temporary message
                function showMessage(text) {
                    const existing = document.getElementById('input-disabled-msg');
                    if (existing) existing.remove();
            
                    const msg = document.createElement('div');
                    msg.id = 'input-disabled-msg';
                    msg.textContent = text;
                    msg.style.cssText = `
                        position: fixed;
                        top: 10px;
                        right: 10px;
                        background: #ff6b6b;
                        color: white;
                        padding: 10px 15px;
                        border-radius: 4px;
                        z-index: 10000;
                        font-size: 14px;
                        animation: fadeIn 0.3s;
                    `;
                    document.body.appendChild(msg);
            
                    setTimeout(() => msg.remove(), 2000);
                }
        
                // Block keyboard events globally (except for buttons)
                document.addEventListener('keydown', function(e) {
                    if (window.allowProgrammaticInput) return true;
            
                    // Allow Tab key for navigation
                    if (e.key === 'Tab') return true;
            
                    // Allow Space and Enter for button activation
                    if (e.key === ' ' || e.key === 'Enter') {
                        if (e.target.tagName === 'BUTTON' || 
                            e.target.type === 'submit' || 
                            e.target.type === 'button' ||
                            e.target.type === 'checkbox' ||
                            e.target.type === 'radio') {
                            return true;
                        }
                    }
            
                    // Block all other keyboard input
                    e.preventDefault();
                    e.stopPropagation();
                    return false;
                }, true);
        
                // Initial run
                disableUserTextInput();
        
                // Monitor for new elements
                const observer = new MutationObserver(disableUserTextInput);
                observer.observe(document.body, {
                    childList: true,
                    subtree: true
                });
        
                // Add CSS for animation
                const style = document.createElement('style');
                style.textContent = `
                    @keyframes fadeIn {
                        from { opacity: 0; transform: translateY(-10px); }
                        to { opacity: 1; transform: translateY(0); }
                    }
                `;
                document.head.appendChild(style);
            ";

            // The script returns nothing, so the result is ignored; the observer it starts re-runs
            // the locking for every element added later, including fields inserted after a
            // Calculate.
            jsExecutor.ExecuteScript(script);
        }

        /// <summary>
        /// Ends the visible session; errors from Quit are ignored, and driver is cleared in finally
        /// so the instance is marked closed even when Quit fails.
        /// </summary>
        public void CloseDriver()
        {
            if (driver != null)
            {
                try
                {
                    driver.Quit();
                }
                catch (Exception)
                {
                }
                finally
                {
                    driver = null;
                }
            }
        }

        /// <summary>
        /// Polls until the element both exists and is displayed; a null result, a missing element
        /// or a stale reference keeps the wait going, and after timeoutSeconds WebDriverWait throws
        /// WebDriverTimeoutException to the caller.
        /// </summary>
        private IWebElement FindElementSafe(By by, int timeoutSeconds = 10)
        {
            var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(timeoutSeconds));
            return wait.Until(d =>
            {
                try
                {
                    var element = d.FindElement(by);
                    return element.Displayed ? element : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
                catch (NoSuchElementException)
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// Shortens the default wait to 5 seconds for lookups by id.
        /// </summary>
        private IWebElement FindElementById(string id, int timeoutSeconds = 5)
        {
            return FindElementSafe(By.Id(id), timeoutSeconds);
        }

        /// <summary>
        /// Shortens the default wait to 5 seconds for lookups by CSS selector.
        /// </summary>
        private IWebElement FindElementByCss(string cssSelector, int timeoutSeconds = 5)
        {
            return FindElementSafe(By.CssSelector(cssSelector), timeoutSeconds);
        }

        /// <summary>
        /// Opens the page lock, replaces the field's contents and closes the lock again; the order
        /// matters because the capturing keydown listeners would cancel the keys SendKeys sends
        /// while the flag is false.
        /// </summary>
        private void EnterTextById(string id, string text)
        {
            jsExecutor.ExecuteScript("window.allowProgrammaticInput = true;");
            try
            {
                var element = FindElementById(id);
                element.Clear();
                element.SendKeys(text);
            }
            finally
            {
                jsExecutor.ExecuteScript("window.allowProgrammaticInput = false;");
            }
        }

        /// <summary>
        /// Reads the page's definition list into label and value pairs, keyed by the trimmed
        /// visible text of each dt.
        /// </summary>
        private static Dictionary<string, string> GetAllDtDdPairs(IWebDriver driver)
        {
            var result = new Dictionary<string, string>();
            var allDts = driver.FindElements(By.TagName("dt"));
            foreach (var dt in allDts)
            {
                try
                {
                    // Takes the first dd that follows this dt among its siblings; a dt with none
                    // throws NoSuchElementException and is skipped by the catch below.
                    var dd = dt.FindElement(By.XPath("following-sibling::dd"));
                    string key = dt.Text.Trim();
                    string value = dd.Text.Trim();
                    // On a repeated label the first value is kept, so two dt elements both reading
                    // Qty give only the earlier Qty.
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, value);
                    }
                }
                catch
                {
                    // skip if no matched dd
                }
            }
            return result;
        }

        /// <summary>
        /// Waits up to 5 seconds for a visible match before clicking, so a click on a page still
        /// loading fails with a timeout instead of a missing element.
        /// </summary>
        private void ClickByCss(string cssSelector)
        {
            FindElementByCss(cssSelector).Click();
        }


        /// <summary>
        /// Polls document.readyState until it reads complete, throwing WebDriverTimeoutException
        /// after 10 seconds, then pauses 300 ms more for content the page fills in after loading.
        /// </summary>
        private void WaitForPageLoad()
        {
            var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
            wait.Until(d =>
                ((IJavaScriptExecutor)d)
                    .ExecuteScript("return document.readyState")
                    .Equals("complete"));

            // Additional wait for dynamic content
            Thread.Sleep(300);
        }

        /// <summary>
        /// Each call starts a new browser, so it must be the first call on an instance; it types
        /// the ID on the locked page, submits, and re-locks the page that the submit loads.
        /// </summary>
        public void LoginToWebpage(string testId) 
        {
            StartBrowser();
            EnterTextById("EmployeeID", testId);
            ClickByCss("input[type='submit'][value='Submit']");
            WaitForPageLoad();
            DisableTypingOnly();
        }

        /// <summary>
        /// Needs the page reached after login, where a JobNumber field is shown; the submit loads a
        /// new page, which is why the lock is applied again.
        /// </summary>
        public void EnterJobNumber(string jobNumber)
        {
            EnterTextById("JobNumber", jobNumber);
            ClickByCss("input[type='submit'][value='Submit']");
            WaitForPageLoad();
            DisableTypingOnly();
        }
        /// <summary>
        /// Only fills the field, with no submit; the text is sent exactly as given, so number
        /// formatting is left to the caller.
        /// </summary>
        public void EnterUnitNumber(string unitNumber)
        {
            EnterTextById("UnitNumber", unitNumber);
        }

        public void EnterMeasuredVoltage(string voltage)
        {
            EnterTextById("MeasuredVoltage", voltage);
        }

        public void EnterCurrent1(string current)
        {
            EnterTextById("Current1", current);
        }

        public void EnterCurrent2(string current)
        {
            EnterTextById("Current2", current);
        }

        public void EnterCurrent3(string current)
        {
            EnterTextById("Current3", current);
        }



        /// <summary>
        /// Expects the loaded job page to show the labels Part Number, Employee ID, Name and Qty;
        /// if any label is absent the dictionary indexer throws KeyNotFoundException before
        /// anything is returned.
        /// </summary>
        public Dictionary<string, string> GetJobInfo()
        {
            var jobDetails = GetAllDtDdPairs(driver);
            Console.WriteLine("Part Number: " + jobDetails["Part Number"]);
            Console.WriteLine("Employee ID: " + jobDetails["Employee ID"]);
            Console.WriteLine("Name: " + jobDetails["Name"]);
            Console.WriteLine("Qty: " + jobDetails["Qty"]);
            return jobDetails;
        }

        /// <summary>
        /// Clicks the Calculate button and validates the unit.
        /// Displays a MessageBox and returns false if any validation error (comment required or failure) is found.
        /// Returns true if calculation completes with no errors.
        /// </summary>
        /// <param name="validationMessage">Out parameter containing the validation message if failed</param>
        /// <returns>True if validation passed, false if validation failed</returns>
        public bool CalculateUnit(out string validationMessage)
        {
            // Cleared first so a caller always receives a non-null message, empty on success.
            validationMessage = string.Empty;

            // Click Calculate button
            ClickByCss("input[type='submit'][value='Calculate']");

            // Wait for either success or validation error
            var shortWait = new WebDriverWait(driver, TimeSpan.FromSeconds(2));
            // A WebDriverWait ends as soon as the lambda returns a non-null value, so this block
            // either gets the first validation summary div within 2 seconds or lands in the
            // timeout catch.
            try
            {
                // Check for validation summary error
                var validationError = shortWait.Until(d =>
                {
                    var elements = d.FindElements(By.CssSelector("div.validation-summary-errors"));
                    return elements.Count > 0 ? elements[0] : null;
                });

                // A summary div whose trimmed text is empty is treated like no error and falls
                // through to success.
                if (validationError != null)
                {
                    string errorText = validationError.Text.Trim();
                    if (!string.IsNullOrEmpty(errorText))
                    {
                        validationMessage = errorText;
                        // The message box blocks the calling thread until the operator clicks OK,
                        // and only then does the method return false.
                        MessageBox.Show($"Calculation errors detected:\n{errorText}",
                                      "Unit Calculation Errors",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }
            catch (WebDriverTimeoutException)
            {
                // Timeout - no validation error found within 2 seconds
            }

            // No errors found - success
            Console.WriteLine("Calculation completed successfully, no errors or comments required.");
            // Reached both when the 2-second wait times out and when an empty summary was found.
            return true;
        }

        /// <summary>
        /// Fills the Comment field through the same unlock, type and relock sequence as the
        /// measured values.
        /// </summary>
        public void LeaveComment(string comment)
        {
            EnterTextById("Comment", comment);
        }

        /// <summary>
        /// Clicks the element with id savePartTest and returns without waiting for the resulting
        /// page.
        /// </summary>
        public void SaveWebpageReport()
        {
            ClickByCss("#savePartTest");
        }

        /// <summary>
        /// Validates if a job number exists by attempting to proceed with it and checking for JobNumber validation error.
        /// </summary>
        /// <param name="testId">Employee ID used for validation</param>
        /// <param name="jobNumber">Job number to validate</param>
        /// <param name="pQconnectFactoryService">Output parameter containing validation result details and log messages</param>
        /// <returns>True if the job number is valid, false if it is invalid or an error occurred</returns>
        /// <remarks>
        /// This method navigates to the employee page, enters the employee ID and job number,
        /// submits the form, and checks for an error message indicating if the job number is invalid.
        /// The messageId in the returned service will be "ValidJobNumber" if the job exists,
        /// or "WebDriverError" if the job number is invalid or an error occurred.
        /// </remarks>
        public static bool CheckIfJobNumberExist(string testId, string jobNumber, out PQconnectFactoryService pQconnectFactoryService)
        {
            // Created before the try so the out parameter is set on every path, including when the
            // browser fails to start.
            pQconnectFactoryService = new PQconnectFactoryService();
            try
            {
                // Uses its own headless browser, separate from any instance session and without
                // the typing lock, so it can run while the visible page is in use.
                var options = NewChromeOptions();
                options.AddArgument("--headless");
                options.AddArgument("--disable-gpu");
                options.AddArgument("--window-size=1920,1080");

                var service = ChromeDriverService.CreateDefaultService(@PassiveControllerData.PCData.webdriverDirectory);
                service.HideCommandPromptWindow = true;

                // The using block disposes the driver on every return, closing this headless
                // browser whether the check passes or fails.
                using (IWebDriver driver = new ChromeDriver(service, options))
                {
                    driver.Navigate().GoToUrl(EmployeePageUrl);

                    bool jobSubmitted = false;
                    // Wait for page to load properly
                    try
                    {
                        var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                        // Employee ID field
                        IWebElement testIdField = wait.Until(d =>
                        {
                            return d.FindElement(By.Id("EmployeeID"));
                        });

                        testIdField.SendKeys(testId);

                        // Employee ID submit button
                        IWebElement submitButton = driver.FindElement(By.CssSelector("input[type='submit'][value='Submit']"));
                        submitButton.Click();

                        // Job Number field
                        IWebElement jobNumberField = wait.Until(d =>
                        {
                            return d.FindElement(By.Id("JobNumber"));
                        });

                        jobNumberField.SendKeys(jobNumber);

                        // Job Number submit button
                        submitButton = driver.FindElement(By.CssSelector("input[type='submit'][value='Submit']"));
                        submitButton.Click();
                        jobSubmitted = true;

                        // Wait for either success (page changes) or error (message appears)
                        var shortWait = new WebDriverWait(driver, TimeSpan.FromSeconds(5));

                        // Check for error message with a timeout
                        var errorExists = shortWait.Until(d =>
                        {
                            return d.FindElements(By.CssSelector("span[data-valmsg-for='JobNumber']")).Count > 0;
                        });

                        // If we reach here, the error DID appear - job number is invalid
                        var errorElements = driver.FindElements(By.CssSelector("span[data-valmsg-for='JobNumber']"));
                        // The span can be present with no text, so only a non-blank message counts
                        // as an invalid job; a span with blank text falls through to the valid
                        // result.
                        if (errorElements.Count > 0 && !string.IsNullOrWhiteSpace(errorElements[0].Text))
                        {
                            pQconnectFactoryService.messageId = "WebDriverError";
                            pQconnectFactoryService.logInformation.Add("Invalid Job Number - " + errorElements[0].Text);
                            return false;
                        }

                    }
                    catch (WebDriverTimeoutException ex)
                    {
                        // After the job submit, no error appeared - job number is valid
                        Console.WriteLine(ex.ToString());
                        if (!jobSubmitted)
                        {
                            pQconnectFactoryService.messageId = "WebDriverError";
                            pQconnectFactoryService.logInformation.Add(ex.Message);
                            return false;
                        }
                    }

                    // Reached after a timeout waiting for the message span or a blank message span.
                    pQconnectFactoryService.messageId = "ValidJobNumber";
                    pQconnectFactoryService.logInformation.Add("Job Number is valid.");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner block, such as the driver not starting or the
                // page not opening, and reports them with the exception message.
                pQconnectFactoryService.messageId = "WebDriverError";
                pQconnectFactoryService.logInformation.Add(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs the employee ID check on a thread pool thread through Task.Run so a calling UI
        /// thread is not blocked, and returns both the outcome and the result carrier as a tuple.
        /// </summary>
        public static async Task<(bool success, PQconnectFactoryService service)> OpenTestPageAsync(string testId)
        {
            return await Task.Run(() =>
            {
                // Created inside the task so each call gets its own result object.
                var pQconnectFactoryService = new PQconnectFactoryService();
                try
                {
                    var options = NewChromeOptions();
                    options.AddArgument("--headless");
                    options.AddArgument("--disable-gpu");
                    options.AddArgument("--window-size=1920,1080");

                    var serviceDriver = ChromeDriverService.CreateDefaultService(@PassiveControllerData.PCData.webdriverDirectory);
                    serviceDriver.HideCommandPromptWindow = true;

                    using (IWebDriver driver = new ChromeDriver(serviceDriver, options))
                    {
                        driver.Navigate().GoToUrl(EmployeePageUrl);
                        var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                        // Employee ID field
                        wait.Until(d =>
                        {
                            try
                            {
                                var idField = d.FindElement(By.Id("EmployeeID"));
                                if (idField.Displayed)
                                {
                                    idField.Clear();
                                    idField.SendKeys(testId);
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            catch (StaleElementReferenceException)
                            {
                                return false;
                            }
                            catch (NoSuchElementException)
                            {
                                return false;
                            }
                        });

                        // Employee ID submit button
                        wait.Until(d =>
                        {
                            try
                            {
                                d.FindElement(By.CssSelector("input[type='submit'][value='Submit']")).Click();
                                return true;
                            }
                            catch (StaleElementReferenceException)
                            {
                                return false;
                            }
                        });

                        //Check if error ocurred
                        try
                        {
                            IWebElement error = null;
                            // Use a shorter wait for checking errors
                            var errorCheckWait = new WebDriverWait(driver, TimeSpan.FromSeconds(3));

                            try
                            {
                                error = errorCheckWait.Until(d =>
                                {
                                    try
                                    {
                                        var errors = d.FindElements(By.CssSelector("span[data-valmsg-for='EmployeeID']"));
                                        // As with the job check, a message span counts only when
                                        // it has non-blank text; otherwise null keeps the wait
                                        // polling.
                                        if (errors.Count > 0 && !string.IsNullOrWhiteSpace(errors[0].Text))
                                        {
                                            return errors[0];
                                        }
                                        return null; // Keep waiting
                                    }
                                    catch (StaleElementReferenceException)
                                    {
                                        return null;
                                    }
                                });
                            }
                            catch (WebDriverTimeoutException)
                            {
                                // No error appeared within 3 seconds, that's fine
                                error = null;
                            }

                            // The message text is appended to the log so the caller can show why
                            // the ID was turned down.
                            if (error != null)
                            {
                                pQconnectFactoryService.messageId = "WebDriverError";
                                pQconnectFactoryService.logInformation.Add("Invalid Employee ID - " + error.Text);
                                driver.Quit();
                                return (false, pQconnectFactoryService);
                            }

                            // Reached when no error span with text appeared within 3 seconds.
                            pQconnectFactoryService.messageId = "ValidEmployeeID";
                            pQconnectFactoryService.logInformation.Add("Employee ID is valid.");
                            return (true, pQconnectFactoryService);
                        }
                        catch (WebDriverException ex)
                        {
                            pQconnectFactoryService.messageId = "WebDriverError";
                            pQconnectFactoryService.logInformation.Add(ex.Message);
                            return (false, pQconnectFactoryService);
                        }
                        catch (Exception ex)
                        {
                            pQconnectFactoryService.messageId = "WebDriverError";
                            pQconnectFactoryService.logInformation.Add(ex.Message);
                            return (false, pQconnectFactoryService);
                        }
                    }
                }
                catch (Exception ex)
                {
                    pQconnectFactoryService.messageId = "WebDriverError";
                    pQconnectFactoryService.logInformation.Add(ex.Message);
                    return (false, pQconnectFactoryService);
                }
            });
        }
    }

    /// <summary>
    /// Carries the outcome of a static check: messageId holds ValidJobNumber, ValidEmployeeID or
    /// WebDriverError once a check has set it, and logInformation collects the human-readable lines
    /// that go with it.
    /// </summary>
    public class PQconnectFactoryService
    {
        public List<string> logInformation;

        public string messageId;

        /// <summary>
        /// Both fields start non-null, so callers can read messageId and add to logInformation
        /// without a null check.
        /// </summary>
        public PQconnectFactoryService() 
        {
            this.logInformation = new List<string>();
            this.messageId = string.Empty;
        }
    }
}

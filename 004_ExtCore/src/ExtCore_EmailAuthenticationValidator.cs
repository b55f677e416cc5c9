// 
// ExtCore_EmailAuthenticationValidator.cs
// 
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DnsClient;
using DnsClient.Protocol;

namespace ExtCore {
    /// <summary>
    /// Looks up a domain's DMARC, SPF and DKIM TXT records and combines them into one pass or fail
    /// verdict with a message for the user. ValidateDomainForMassEmail is the only public entry
    /// point. It calls the private validators, and each of them reads DNS through QueryDNSTxtRecord
    /// and GetTxtRecords on the shared dnsClient.
    /// </summary>
    public class ExtCore_EmailAuthenticationValidator {
        /// <summary>
        /// Used here only to hand caught exceptions to ExtCore_Util.ProcessException_Core.
        /// </summary>
        private ExtCore_Context context { get; set; }
        /// <summary>
        /// Built once in the constructor and reused for every query this instance makes, so its
        /// timeout, retry and cache settings apply to all lookups.
        /// </summary>
        private LookupClient dnsClient { get; set; }

        /// <summary>
        /// Aggregate outcome. DmarcResult, SpfResult and DkimResult stay null if the entry method
        /// returns before setting them: on an empty domain, or on an exception thrown before that
        /// step.
        /// </summary>
        public class EmailAuthenticationResult {
            public bool IsValid { get; set; }
            public string Domain { get; set; }
            public string Message { get; set; }
            public SPFValidationResult SpfResult { get; set; }
            public DKIMValidationResult DkimResult { get; set; }
            public DMARCValidationResult DmarcResult { get; set; }
        }

        /// <summary>
        /// ErrorMessage carries the success text too. IsValid can be overwritten afterwards by
        /// ValidateDomainForMassEmail when only one of SPF or DKIM is required.
        /// </summary>
        public class SPFValidationResult {
            public bool RecordExists { get; set; }
            public bool IsValid { get; set; }
            public string ErrorMessage { get; set; }
            public string SpfRecord { get; set; }
            public string Policy { get; set; }
            /// <summary>
            /// Stays false when no sending IP is passed, because CheckSPFIncludesIP is then not
            /// called.
            /// </summary>
            public bool IncludesSendingIP { get; set; }
        }

        /// <summary>
        /// DkimSelectors receives, in probe order, each probed selector whose TXT record starts
        /// with "v=DKIM1".
        /// </summary>
        public class DKIMValidationResult {
            public bool RecordExists { get; set; }
            public bool IsValid { get; set; }
            public string ErrorMessage { get; set; }
            public List<string> DkimSelectors { get; set; } = new List<string>();
        }

        /// <summary>
        /// Each tag field holds the raw value from ParseDMARCTag, or an empty string when the tag
        /// is absent.
        /// </summary>
        public class DMARCValidationResult {
            public bool RecordExists { get; set; }
            public bool IsValid { get; set; }
            public string ErrorMessage { get; set; }
            public string WarningMessage { get; set; }
            public string DmarcRecord { get; set; }
            public string Policy { get; set; }
            public string SubdomainPolicy { get; set; }
            /// <summary>
            /// Alignment holds the aspf tag (SPF alignment) and DkimAlignment holds the adkim tag.
            /// </summary>
            public string Alignment { get; set; }
            public string DkimAlignment { get; set; }
        }

        /// <summary>
        /// Each query waits up to 5 seconds and is retried 3 times. Answers are cached, but failed
        /// lookups are not, so a failure is queried again on the next call instead of being served
        /// from the cache.
        /// </summary>
        public ExtCore_EmailAuthenticationValidator(ExtCore_Context context) {
            this.context = context;

            // Initialize DNS client with reasonable timeout and retry settings
            var lookupClientOptions = new LookupClientOptions {
                Timeout = TimeSpan.FromSeconds(5),
                Retries = 3,
                UseCache = true,
                CacheFailedResults = false
            };

            dnsClient = new LookupClient(lookupClientOptions);
        }

        /// <summary>
        /// Validates email authentication using native DNS queries (cross-platform compatible)
        /// </summary>
        /// <param name="domain">Domain or email address to validate</param>
        /// <param name="sendingIPAddress">IP address from which emails will be sent</param>
        /// <param name="validationResult">Output parameter with detailed validation results</param>
        /// <returns>True if all email authentication checks pass</returns>
        public bool ValidateDomainForMassEmail(
            string domain,
            string sendingIPAddress,
            out EmailAuthenticationResult validationResult
        ) {
            // Created before the try so the out parameter is assigned on every path, including the
            // catch.
            validationResult = new EmailAuthenticationResult();

            try {
                domain = ExtractDomain(domain);

                // Null, blank or "user@" input reaches here as an empty string, so the message
                // shows empty quotes. None of the three sub-results is set on this path.
                if (string.IsNullOrWhiteSpace(domain)) {
                    validationResult.IsValid = false;
                    validationResult.Message = $"Invalid domain \"{domain}\" provided.";
                    return false;
                }

                validationResult.Domain = domain;

                // DMARC
                validationResult.DmarcResult = ValidateDMARC(domain);

                // With DMARC present, all three results must be valid, but one of SPF or DKIM is
                // enough: the absent one is marked valid below. If both are absent, both IsValid
                // values stay false and the check fails.
                if (validationResult.DmarcResult.RecordExists) {
                    // SPF
                    validationResult.SpfResult = ValidateSPF(domain, sendingIPAddress);

                    // DKIM
                    validationResult.DkimResult = ValidateDKIM(domain);

                    // SPF present without DKIM: DKIM is not required
                    if (validationResult.SpfResult.RecordExists && !validationResult.DkimResult.RecordExists) {
                        // Only IsValid is overridden. RecordExists stays false, so the message
                        // builders still see DKIM as absent.
                        validationResult.DkimResult.IsValid = true;
                    }

                    // DKIM present without SPF: SPF is not required
                    if (validationResult.DkimResult.RecordExists && !validationResult.SpfResult.RecordExists) {
                        validationResult.SpfResult.IsValid = true;
                    }

                    // Example: a DMARC record exists, an SPF record exists but does not authorize
                    // the IP (IsValid false), and DKIM is found under "google". The result is
                    // false, and the error message shows the SPF reason.
                    validationResult.IsValid = validationResult.SpfResult.IsValid &&
                                               validationResult.DkimResult.IsValid &&
                                               validationResult.DmarcResult.IsValid;
                }
                // if no DMARC, SPF and DKIM are optional but must be valid when present
                else {
                    // SPF
                    validationResult.SpfResult = ValidateSPF(domain, sendingIPAddress);

                    // if no SPF, assume compliance
                    if (!validationResult.SpfResult.RecordExists) {
                        validationResult.SpfResult.IsValid = true;
                    }

                    // DKIM
                    validationResult.DkimResult = ValidateDKIM(domain);

                    // if no DKIM, assume compliance
                    if (!validationResult.DkimResult.RecordExists) {
                        validationResult.DkimResult.IsValid = true;
                    }

                    // Example: no DMARC, SPF "v=spf1 include:_spf.x.com -all" and no DKIM. SPF is
                    // valid because of the include, DKIM is forced valid, and the call returns
                    // true.
                    validationResult.IsValid = validationResult.SpfResult.IsValid &&
                                               validationResult.DkimResult.IsValid;
                }

                // building result message
                if (validationResult.IsValid) {
                    validationResult.Message = BuildSuccessMessage(validationResult);
                }
                else {
                    validationResult.Message = BuildErrorMessage(validationResult);
                }

                return validationResult.IsValid;

            }
            catch (Exception ex) {
                // The sub-results may be partly filled at this point. The message then carries the
                // exception text instead of a per-record summary.
                ExtCore_Util.ProcessException_Core(context, ex);
                validationResult.IsValid = false;
                validationResult.Message = $"An error occurred during validation: {ex.Message}";
                return false;
            }
        }

        /// <summary>
        /// Validates SPF (Sender Policy Framework) record
        /// </summary>
        private SPFValidationResult ValidateSPF(string domain, string sendingIPAddress) {
            var result = new SPFValidationResult();

            try {
                // query SPF record from DNS
                string spfRecord = QueryDNSTxtRecord(domain, "v=spf1");

                if (string.IsNullOrWhiteSpace(spfRecord)) {
                    result.RecordExists = false;
                    result.IsValid = false;
                    result.ErrorMessage = "No SPF record found for domain.";
                    return result;
                }

                result.RecordExists = true;
                result.SpfRecord = spfRecord;

                // check if SPF record starts with v=spf1
                if (!spfRecord.StartsWith("v=spf1", StringComparison.OrdinalIgnoreCase)) {
                    result.IsValid = false;
                    result.ErrorMessage = "SPF record does not start with 'v=spf1'.";
                    return result;
                }

                // check if sending IP is authorized
                if (!string.IsNullOrWhiteSpace(sendingIPAddress)) {
                    result.IncludesSendingIP = CheckSPFIncludesIP(spfRecord, sendingIPAddress);

                    if (!result.IncludesSendingIP) {
                        result.IsValid = false;
                        result.ErrorMessage = $"SPF record does not authorize sending IP address {sendingIPAddress}. " +
                                              "The SPF record must include this IP or use a mechanism like 'include:' to authorize our platform.";
                        return result;
                    }
                }

                // extract SPF policy (default "?all" is relatively lenient)
                result.Policy = GetSPFPolicy(spfRecord);

                // check strict SPF policies
                if (result.Policy == "~all" || result.Policy == "-all") {
                    // if strict , ensure IP is explicitly authorized
                    if (!string.IsNullOrWhiteSpace(sendingIPAddress) && !result.IncludesSendingIP) {
                        result.IsValid = false;
                        result.ErrorMessage = $"SPF policy is '{result.Policy}' but sending IP is not explicitly authorized.";
                        return result;
                    }
                }

                // ErrorMessage doubles as the status text, so success is reported through it as
                // well.
                result.IsValid = true;
                result.ErrorMessage = "SPF record is properly configured.";

            }
            catch (Exception ex) {
                // Any exception marks SPF invalid. RecordExists keeps whatever value it had
                // reached before the throw.
                result.IsValid = false;
                result.ErrorMessage = $"Error validating SPF: {ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// Checks if SPF record includes the specified IP address
        /// </summary>
        private bool CheckSPFIncludesIP(string spfRecord, string ipAddress) {
            try {
                // look for direct IP authorization like: ip4:123.123.123.123 or ip6:2001:db8::1
                if (spfRecord.Contains($"ip4:{ipAddress}") || spfRecord.Contains($"ip6:{ipAddress}")) {
                    return true;
                }

                // look for CIDR blocks that might include the IP
                // Example: ip4:123.123.123.0/24
                var parts = spfRecord.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var part in parts) {
                    if (part.StartsWith("ip4:") || part.StartsWith("ip6:")) {
                        // CIDR blocks are accepted without checking the range
                        if (part.Contains("/")) {
                            return true;
                        }
                    }
                }

                // look for include: mechanisms - these reference other domains and are accepted without resolving them
                if (spfRecord.Contains("include:")) {
                    return true;
                }

                return false;
            }
            catch {
                // Any failure counts as not authorized.
                return false;
            }
        }

        /// <summary>
        /// Extracts SPF policy from SPF record
        /// </summary>
        private string GetSPFPolicy(string spfRecord) {
            // The policy is taken from the last whitespace-separated token, so an "all" mechanism
            // placed earlier in the record is not seen.
            var parts = spfRecord.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // LastOrDefault returns null for an empty array, and the null is replaced by "" so
            // that Contains below is safe.
            var lastPart = parts.LastOrDefault() ?? "";

            if (lastPart.Contains("all")) {
                return lastPart;
            }

            // Example: a last token of "include:x.com" has no "all" in it, so the result is
            // "?all".
            return "?all"; // default policy - weak enforcement
        }

        /// <summary>
        /// Validates DKIM (DomainKeys Identified Mail) records
        /// </summary>
        private DKIMValidationResult ValidateDKIM(string domain) {
            var result = new DKIMValidationResult();

            try {
                // Common DKIM selectors to check
                var commonSelectors = new[] { "default", "selector1", "selector2", "k1", "google", "mandrill", "sendgrid", "mailgun" };

                bool foundDkim = false;
                var foundSelectors = new List<string>();

                foreach (var selector in commonSelectors) {
                    // Example: for selector "selector1" and domain "example.com" the name is
                    // "selector1._domainkey.example.com".
                    string dkimDomain = $"{selector}._domainkey.{domain}";
                    string dkimRecord = QueryDNSTxtRecord(dkimDomain, "v=DKIM1");

                    if (!string.IsNullOrWhiteSpace(dkimRecord)) {
                        foundDkim = true;
                        foundSelectors.Add(selector);
                        // foundSelectors and DkimSelectors receive the same entries. The local
                        // list is used only to build the success text.
                        result.DkimSelectors.Add(selector);
                    }
                }

                // The error text lists every probed selector, so the user can see which names were
                // tried.
                if (!foundDkim) {
                    result.RecordExists = false;
                    result.IsValid = false;
                    result.ErrorMessage = "No DKIM records found. Please configure DKIM with your email service provider. " +
                                          $"Common selectors checked: {string.Join(", ", commonSelectors)}";
                    return result;
                }

                result.RecordExists = true;
                // Finding a record is enough for validity. The key content is not checked beyond
                // the "v=DKIM1" prefix.
                result.IsValid = true;
                result.ErrorMessage = $"DKIM is properly configured. Found selectors: {string.Join(", ", foundSelectors)}";

            }
            catch (Exception ex) {
                // RecordExists is set only after the loop, so an exception in the loop leaves it
                // false.
                result.IsValid = false;
                result.ErrorMessage = $"Error validating DKIM: {ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// Validates DMARC (Domain-based Message Authentication, Reporting, and Conformance) record
        /// </summary>
        private DMARCValidationResult ValidateDMARC(string domain) {
            var result = new DMARCValidationResult();

            try {
                // DMARC record is always at _dmarc subdomain
                string dmarcDomain = $"_dmarc.{domain}";
                string dmarcRecord = QueryDNSTxtRecord(dmarcDomain, "v=DMARC1");

                if (string.IsNullOrWhiteSpace(dmarcRecord)) {
                    result.RecordExists = false;
                    result.IsValid = false;
                    result.ErrorMessage = $"No DMARC record found. Please configure DMARC for your domain at _dmarc.{domain}";
                    return result;
                }

                result.RecordExists = true;
                result.DmarcRecord = dmarcRecord;

                // parse DMARC policy
                result.Policy = ParseDMARCTag(dmarcRecord, "p");
                result.SubdomainPolicy = ParseDMARCTag(dmarcRecord, "sp");
                result.Alignment = ParseDMARCTag(dmarcRecord, "aspf"); // if empty, it's "relaxed" per DMARC spec
                result.DkimAlignment = ParseDMARCTag(dmarcRecord, "adkim"); // if empty, it's "relaxed" per DMARC spec

                // A record that exists is valid whatever its tag values are. The policy is only
                // reported.
                result.IsValid = true;
                result.ErrorMessage = $"DMARC is properly configured with policy '{result.Policy}'.";

            }
            catch (Exception ex) {
                result.IsValid = false;
                result.ErrorMessage = $"Error validating DMARC: {ex.Message}";
            }

            return result;
        }

        /// <summary>
        /// Parses a specific tag from DMARC record
        /// </summary>
        private string ParseDMARCTag(string dmarcRecord, string tag) {
            try {
                // Captures everything after the first "tag=" up to the next ';' or the end of the
                // record, then trims it. The tag is placed in the pattern unescaped, which works
                // for the letter tags passed here.
                string pattern = $@"{tag}=([^;]+)";
                var match = Regex.Match(dmarcRecord, pattern);
                return match.Success ? match.Groups[1].Value.Trim() : "";
            }
            catch {
                // A regex failure returns "", the same value as an absent tag.
                return "";
            }
        }

        /// <summary>
        /// Queries DNS TXT records using DnsClient.NET (cross-platform)
        /// </summary>
        private string QueryDNSTxtRecord(string domain, string startsWith) {
            try {
                // GetTxtRecords returns an empty list rather than throwing on DNS errors, so a
                // failed lookup looks the same as a domain with no records.
                var txtRecords = GetTxtRecords(domain);

                // find record that matches our criteria
                foreach (var record in txtRecords) {
                    if (record.StartsWith(startsWith, StringComparison.OrdinalIgnoreCase)) {
                        return record;
                    }
                }

                // Callers test the result with IsNullOrWhiteSpace, so null means "no record".
                return null;

            }
            catch (Exception ex) {
                ExtCore_Util.ProcessException_Core(context, ex);
                return null;
            }
        }

        /// <summary>
        /// Gets all TXT records for a domain using native DNS client (cross-platform)
        /// </summary>
        private List<string> GetTxtRecords(string domain) {
            // The same list is returned on every path and stays empty on any failure.
            var txtRecords = new List<string>();

            try {
                // Validate domain
                if (string.IsNullOrWhiteSpace(domain)) {
                    return txtRecords;
                }

                // query DNS for TXT records
                var queryResult = dnsClient.Query(domain, QueryType.TXT, QueryClass.IN);

                // check for query errors
                if (queryResult == null || queryResult.HasError) {
                    var errorMessage = queryResult?.ErrorMessage ?? "Unknown DNS query error";
                    System.Console.WriteLine($"DNS TXT query failed for domain '{domain}': {errorMessage}");
                    return txtRecords;
                }

                // extract TXT records from response
                foreach (var record in queryResult.Answers.TxtRecords()) {
                    if (record != null && record.Text != null) {
                        // TXT records can have multiple strings that need to be concatenated
                        var txtValue = string.Join("", record.Text);
                        if (!string.IsNullOrWhiteSpace(txtValue)) {
                            txtRecords.Add(txtValue);
                        }
                    }
                }

                // log query outcome
                if (txtRecords.Count > 0) {
                    System.Console.WriteLine($"Found {txtRecords.Count} TXT record(s) for domain '{domain}'");
                } else {
                    System.Console.WriteLine($"No TXT records found for domain '{domain}'");
                }

            } catch (DnsResponseException dnsEx) {
                // handle DNS-specific errors
                var errorMsg = $"DNS resolution error for domain '{domain}': {dnsEx.Message}";
                System.Console.WriteLine(errorMsg);
                // The DNS-specific handler comes before the general one because it is more
                // specific. Both wrap the error with the domain in its message before reporting
                // it.
                ExtCore_Util.ProcessException_Core(context, new Exception(errorMsg, dnsEx));

            } catch (Exception ex) {
                // handle any other unexpected errors
                var errorMsg = $"Error querying TXT records for domain '{domain}': {ex.Message}";
                System.Console.WriteLine(errorMsg);
                ExtCore_Util.ProcessException_Core(context, new Exception(errorMsg, ex));
            }

            return txtRecords;
        }

        /// <summary>
        /// Extracts domain from email address or returns the string as-is if it's already a domain
        /// </summary>
        private string ExtractDomain(string emailOrDomain) {
            if (string.IsNullOrWhiteSpace(emailOrDomain)) {
                return "";
            }

            if (emailOrDomain.Contains("@")) {
                var parts = emailOrDomain.Split('@');
                if (parts.Length == 2) {
                    // For "user@" the second part is empty, so "" is returned and the caller
                    // rejects the input as an invalid domain.
                    return parts[1].Trim().ToLower();
                }
            }

            return emailOrDomain.Trim().ToLower();
        }

        /// <summary>
        /// Builds error message for user
        /// </summary>
        private string BuildErrorMessage(EmailAuthenticationResult result) {
            // Reads all three sub-results, so it is called only after ValidateDomainForMassEmail
            // has set them.
            var sb = new StringBuilder();
            sb.AppendLine("Email authentication validation failed:");
            sb.AppendLine();

            // This mirrors the DMARC branch of the verdict. A record that is absent but was forced
            // valid prints "Valid" here.
            if (result.DmarcResult.RecordExists) {
                if (result.DmarcResult.IsValid) {
                    sb.AppendLine("DMARC: Valid");
                } else {
                    sb.AppendLine($"DMARC: {result.DmarcResult.ErrorMessage}");
                }

                if (result.SpfResult.IsValid) {
                    sb.AppendLine("SPF: Valid");
                } else {
                    sb.AppendLine($"SPF: {result.SpfResult.ErrorMessage}");
                }

                if (result.DkimResult.IsValid) {
                    sb.AppendLine("DKIM: Valid");
                } else {
                    sb.AppendLine($"DKIM: {result.DkimResult.ErrorMessage}");
                }
            } else {
                // Without DMARC, each line depends on RecordExists first, so absent records are
                // labelled as not required instead of showing their error text.
                sb.AppendLine("DMARC: Not present (recommended but not required)");

                if (result.SpfResult.RecordExists) {
                    if (result.SpfResult.IsValid) {
                        sb.AppendLine("SPF: Valid");
                    } else {
                        sb.AppendLine($"SPF: {result.SpfResult.ErrorMessage}");
                    }
                } else {
                    sb.AppendLine("SPF: Not present (recommended but not required)");
                }

                if (result.DkimResult.RecordExists) {
                    if (result.DkimResult.IsValid) {
                        sb.AppendLine("DKIM: Valid");
                    } else {
                        sb.AppendLine($"DKIM: {result.DkimResult.ErrorMessage}");
                    }
                } else {
                    sb.AppendLine("DKIM: Not present (recommended but not required)");
                }
            }

            sb.AppendLine();
            sb.AppendLine("Please configure these email authentication records before sending mass emails.");
            sb.AppendLine("Contact your IT administrator or email service provider for assistance.");

            return sb.ToString();
        }

        /// <summary>
        /// Builds success message for user
        /// </summary>
        private string BuildSuccessMessage(EmailAuthenticationResult result) {
            // Lines depend only on RecordExists. In the DMARC branch, a record that is absent but
            // was forced valid is shown as "Not present".
            var sb = new StringBuilder();
            sb.AppendLine("Email authentication validation succeeded:");
            sb.AppendLine();

            if (result.DmarcResult.RecordExists) {
                sb.AppendLine("DMARC: Valid");
            } else {
                sb.AppendLine("DMARC: Not present (recommended but not required)");
            }

            if (result.SpfResult.RecordExists) {
                sb.AppendLine("SPF: Valid");
            } else {
                sb.AppendLine("SPF: Not present (recommended but not required)");
            }

            if (result.DkimResult.RecordExists) {
                sb.AppendLine("DKIM: Valid");
            } else {
                sb.AppendLine("DKIM: Not present (recommended but not required)");
            }

            return sb.ToString();
        }
    }
}

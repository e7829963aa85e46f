/*
 * Unit tests that build an Archiver in a fresh stack and check the resulting CloudFormation
 * template with CDK assertions. Synthesize returns the construct, its template and a function that
 * maps any of its constructs to a logical ID, so each expectation can point at the exact resource
 * the construct made. The O, Find and Arn helpers build the JSON patterns those checks compare
 * against.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;
using Amazon.CDK;
using Amazon.CDK.Assertions;
using Amazon.CDK.AWS.Logs;
using Amazon.CDK.AWS.S3;
using Constructs;
using Xunit;
using Schedule = Amazon.CDK.AWS.Events.Schedule;

namespace Io.Github.ValsaVo.Tests
{
    public class ArchiverTest
    {
        private static BackupConfiguration First() => new BackupConfiguration
        {
            OrganizationName = "contoso",
            ProjectName = "web",
            RepositoryNames = new[] { "site", "api" },
            SecretArn = "arn:aws:secretsmanager:eu-west-1:123456789012:secret:web-AbCdEf",
            Schedule = Schedule.Expression("cron(0 3 ? * SUN *)"),
        };

        private static BackupConfiguration Second() => new BackupConfiguration
        {
            OrganizationName = "contoso",
            ProjectName = "tools",
            RepositoryNames = new[] { "cli" },
            SecretArn = "arn:aws:secretsmanager:eu-west-1:123456789012:secret:tools-GhIjKl",
        };

        /// <summary>
        /// Template keys are logical IDs, so the returned function looks up each construct's
        /// default child, which is the CloudFormation resource behind it. Each call starts a new
        /// App, so tests never share state.
        /// </summary>
        private static (Func<IConstruct, string>, Archiver, Template) Synthesize(ArchiverProperties props)
        {
            var stack = new Stack(new App(), "Stack");
            var archiver = new Archiver(stack, "Archiver", props);
            return (construct => stack.GetLogicalId((CfnElement)construct.Node.DefaultChild!), archiver, Template.FromStack(stack));
        }

        /// <summary>A JSON object of the given entries.</summary>
        private static Dictionary<string, object> O(params (string Key, object Value)[] entries) => entries.ToDictionary(e => e.Key, e => e.Value);

        /// <summary>
        /// Returns the logical IDs of resources of the given type whose Properties match the
        /// pattern. An empty result means nothing matched.
        /// </summary>
        private static string[] Find(Template template, string type, object properties) => template.FindResources(type, O(("Properties", properties))).Keys.ToArray();

        /// <summary>
        /// This is the Fn::GetAtt form that the template uses to refer to another resource's ARN.
        /// </summary>
        private static object Arn(string id) => O(("Fn::GetAtt", new[] { id, "Arn" }));

        [Fact]
        public void DefinesEncryptedBucketLogGroupAndTopic()
        {
            // ONE_WEEK should appear in the template as RetentionInDays 7, which is checked below.
            var (id, archiver, template) = Synthesize(new ArchiverProperties { BackupConfigurations = new IBackupConfiguration[] { First() }, RetentionDays = RetentionDays.ONE_WEEK });

            template.ResourceCountIs("AWS::KMS::Key", 1);
            var encryption = O(("SSEAlgorithm", "aws:kms"), ("KMSMasterKeyID", Arn(id(archiver.KmsKey))));
            // The bucket must use SSE-KMS with the Archiver's own key and no other, and the
            // template must hold exactly one key.
            Assert.Equal(new[] { id(archiver.Bucket) }, Find(template, "AWS::S3::Bucket", O(("BucketEncryption", O(("ServerSideEncryptionConfiguration", new[] { O(("ServerSideEncryptionByDefault", encryption)) }))))));
            Assert.Equal(new[] { id(archiver.LogGroup) }, Find(template, "AWS::Logs::LogGroup", O(("RetentionInDays", 7))));
            Assert.Equal(new[] { id(archiver.Topic) }, template.FindResources("AWS::SNS::Topic").Keys);
            // Props must keep the values as they were passed in.
            Assert.Equal(new[] { "site", "api" }, archiver.Props.BackupConfigurations[0].RepositoryNames);
            Assert.Equal(RetentionDays.ONE_WEEK, archiver.Props.RetentionDays);
        }

        [Fact]
        public void RefusesConfigurationWithoutSecretArn()
        {
            var configuration = Second();
            // The null-forgiving operator gets past the compile-time check, so the missing ARN
            // reaches the construct's own validation.
            configuration.SecretArn = null!;

            // Any exception type passes, but its message must name the secretArn property.
            var error = Assert.ThrowsAny<Exception>(() => Synthesize(new ArchiverProperties { BackupConfigurations = new IBackupConfiguration[] { configuration } }));
            Assert.Contains("secretArn", error.Message);
        }

        [Fact]
        public void InvokesFunctionOnEachScheduleWithItsConfiguration()
        {
            var (id, archiver, template) = Synthesize(new ArchiverProperties { BackupConfigurations = new IBackupConfiguration[] { First(), Second() } });

            // Single requires exactly one function, fed the bucket name and the log group, to
            // serve both configurations.
            var function = Find(template, "AWS::Lambda::Function", O(
                ("Environment", O(("Variables", O(("BUCKET_NAME", O(("Ref", id(archiver.Bucket)))))))),
                ("LoggingConfig", O(("LogGroup", O(("Ref", id(archiver.LogGroup)))))))).Single();
            template.ResourceCountIs("AWS::Events::Rule", 2);
            var statements = new List<object>
            {
                Match.ObjectLike(O(("Action", Match.ArrayWith(new object[] { "s3:PutObject" })))),
                Match.ObjectLike(O(("Action", Match.ArrayWith(new object[] { "kms:GenerateDataKey*" })), ("Resource", Arn(id(archiver.KmsKey))))),
            };
            // Second sets no Schedule, so its rule must fall back to rate(1 day).
            foreach (var (configuration, expression) in new[] { (First(), "cron(0 3 ? * SUN *)"), (Second(), "rate(1 day)") })
            {
                // Web defaults give camelCase names such as organizationName. The Schedule is left
                // out because the rule's Input must equal this exact string.
                var input = JsonSerializer.Serialize(new { configuration.OrganizationName, configuration.ProjectName, configuration.RepositoryNames, configuration.SecretArn }, new JsonSerializerOptions(JsonSerializerDefaults.Web));
                template.HasResourceProperties("AWS::Events::Rule", O(("ScheduleExpression", expression), ("Targets", new[] { O(("Arn", Arn(function)), ("Input", input)) })));
                // Each configuration adds a GetSecretValue statement limited to its own secret,
                // next to the shared put and key statements.
                statements.Add(Match.ObjectLike(O(("Action", "secretsmanager:GetSecretValue"), ("Resource", configuration.SecretArn))));
            }
            template.HasResourceProperties("AWS::IAM::Policy", O(("PolicyDocument", O(("Statement", Match.ArrayWith(statements.ToArray()))))));
        }

        [Fact]
        public void SendsOnlyTheGivenEventsToTheTopic()
        {
            var (id, archiver, template) = Synthesize(new ArchiverProperties
            {
                BackupConfigurations = new IBackupConfiguration[] { Second() },
                NotificationEvents = new[] { EventType.OBJECT_CREATED, EventType.OBJECT_REMOVED },
            });

            var topic = O(("Ref", id(archiver.Topic)));
            // Each requested event type becomes its own topic configuration, with s3:*:*
            // wildcards, and both point at the same topic.
            template.HasResourceProperties("Custom::S3BucketNotifications", O(
                ("BucketName", O(("Ref", id(archiver.Bucket)))),
                ("NotificationConfiguration", O(("TopicConfigurations", new[]
                {
                    O(("Events", new[] { "s3:ObjectCreated:*" }), ("TopicArn", topic)),
                    O(("Events", new[] { "s3:ObjectRemoved:*" }), ("TopicArn", topic)),
                })))));

            // Item3 is the template. Without NotificationEvents, no bucket notification resource
            // is created at all.
            Synthesize(new ArchiverProperties { BackupConfigurations = new IBackupConfiguration[] { Second() } }).Item3.ResourceCountIs("Custom::S3BucketNotifications", 0);
        }
    }
}

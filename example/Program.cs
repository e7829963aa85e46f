/*
 * Builds and synthesizes a CDK app with one stack that holds an Archiver for two Azure DevOps
 * projects in one organization. Each BackupConfiguration names the repositories to copy and the
 * Secrets Manager secret the backup reads; the second one sets no Schedule and so takes the
 * construct's default. The archive bucket's created and removed events are sent on to the
 * Archiver's topic.
 */
using Amazon.CDK;
using Amazon.CDK.AWS.Events;
using Amazon.CDK.AWS.Logs;
using Amazon.CDK.AWS.S3;
using Io.Github.ValsaVo;

namespace Example
{
    /// <summary>A CDK app whose one stack archives the repositories of two Azure DevOps projects.</summary>
    public static class Program
    {
        public static void Main()
        {
            var app = new App();
            var stack = new Stack(app, "ArchiverExample");
            // The archive bucket, key, log group, topic and function all belong to this one
            // Archiver, and every configuration adds its own schedule rule.
            new Archiver(stack, "Archiver", new ArchiverProperties
            {
                BackupConfigurations = new IBackupConfiguration[]
                {
                    new BackupConfiguration
                    {
                        // Only the first configuration sets a Schedule, a cron for Sundays at
                        // 03:00.
                        OrganizationName = "contoso",
                        ProjectName = "web",
                        RepositoryNames = new[] { "site", "api" },
                        SecretArn = "arn:aws:secretsmanager:eu-west-1:123456789012:secret:contoso-web-AbCdEf",
                        Schedule = Schedule.Cron(new CronOptions { WeekDay = "SUN", Hour = "3", Minute = "0" }),
                    },
                    new BackupConfiguration
                    {
                        OrganizationName = "contoso",
                        ProjectName = "tools",
                        RepositoryNames = new[] { "cli", "pipelines" },
                        SecretArn = "arn:aws:secretsmanager:eu-west-1:123456789012:secret:contoso-tools-GhIjKl",
                    },
                },
                NotificationEvents = new[] { EventType.OBJECT_CREATED, EventType.OBJECT_REMOVED },
                RetentionDays = RetentionDays.ONE_MONTH,
            });
            // Nothing is written out until Synth runs, so every construct has to be added before
            // this call.
            app.Synth();
        }
    }
}

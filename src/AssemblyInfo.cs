using Amazon.JSII.Runtime.Deputy;

[assembly: JsiiAssembly("azure-devops-repository-archiver", "0.1.0", "azure-devops-repository-archiver-0.1.0.tgz")]
